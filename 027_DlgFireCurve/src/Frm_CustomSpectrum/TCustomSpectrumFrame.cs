/*
 * Edits a TSRSpectrum_UserDefined by placing a TCustomFunctionFrame above a panel of seismic
 * inputs. The direction radio buttons change SelectedDirection and then hand the spectrum's
 * Spectrum to the embedded frame, which rebuilds its grid from it. Each edit box parses its text
 * into the spectrum object and reports overall validity through OnInputCheck, using the red colour
 * that ExtractValue paints on bad input. The constructor creates and attaches the embedded frame
 * before SetUp and RefreshData, because both of them read it.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia.Units;
using Diamonds;
using Frm_CustomFunction;
using System;
using System.ComponentModel;

namespace Frm_CustomSpectrum
{
	[TUnitName("Frm_CustomSpectrum")]
	public partial class TCustomSpectrumFrame : Borland.Vcl.TFrame
	{
		#region Components

		public Borland.Vcl.TEdit eAcceleration;
		public Borland.Vcl.TPanel pSeismicData;
		public Borland.Vcl.TRadioButton rbU;
		public Borland.Vcl.TRadioButton rbV;
		public Borland.Vcl.TRadioButton rbW;
		public Borland.Vcl.TLabel lblAcceleration;
		public Borland.Vcl.TLabel lblAUnit;
		public Language.TTaalbox Taalbox;
		public Borland.Vcl.TEdit eDispFactor;
		public Borland.Vcl.TLabel lblDispFactor;
		public Borland.Vcl.TLabel lblDirection;
		public Borland.Vcl.TLabel lblPeriod;
		public Borland.Vcl.TEdit ePeriod;
		public Borland.Vcl.TLabel Label2;

		#endregion

		#region Event handlers

		public void rbUClick(Object Sender)
		{
			// The direction is set before Spectrum is read, so the embedded frame receives the
			// value read after the change.
			_SRSpectrum.SelectedDirection = ESeismicDirection.U;
			_CustomFunctionFrame.TimeVariation = _SRSpectrum.Spectrum;
			RefreshData();
			if (OnUpdate != null) OnUpdate();
		}

		public void rbVClick(Object Sender)
		{
			_SRSpectrum.SelectedDirection = ESeismicDirection.V;
			_CustomFunctionFrame.TimeVariation = _SRSpectrum.Spectrum;
			RefreshData();
			if (OnUpdate != null) OnUpdate();
		}

		public void rbWClick(Object Sender)
		{
			_SRSpectrum.SelectedDirection = ESeismicDirection.W;
			_CustomFunctionFrame.TimeVariation = _SRSpectrum.Spectrum;
			RefreshData();
			if (OnUpdate != null) OnUpdate();
		}

		public void eAccelerationChange(Object Sender)
		{
			// Bad text still writes a value: "0" fails the check against 0.001, so
			// Acceleration_Ref becomes 1.0 while the box turns red.
			_SRSpectrum.Acceleration_Ref = ExtractValue(ref eAcceleration);
			if (OnInputCheck != null) OnInputCheck(CheckInput());
		}

		public void eDispFactorChange(Object Sender)
		{
			_SRSpectrum.DisplacementFactor = ExtractValue(ref eDispFactor);
			if (OnInputCheck != null) OnInputCheck(CheckInput());
		}

		public void ePeriodChange(Object Sender)
		{
			_SRSpectrum.Period_Ref = ExtractValue(ref ePeriod);
			if (OnInputCheck != null) OnInputCheck(CheckInput());
		}

		#endregion

		#region Data members

		TSRSpectrum_UserDefined _SRSpectrum;
		TCustomFunctionFrame _CustomFunctionFrame;
		bool _VerticalComponentEnabled;

		#endregion

		#region Constructor

		public TCustomSpectrumFrame(System.ComponentModel.Component Owner, TSRSpectrum_UserDefined s):base(Owner)
        {
			_SRSpectrum = s;
			_CustomFunctionFrame = new TCustomFunctionFrame(this);
			// Setting Parent is what makes the embedded frame appear inside this one.
			_CustomFunctionFrame.Parent = this;
			_CustomFunctionFrame.TimeVariation = s.Spectrum;
			SetUp();
			RefreshData();
		}
		#endregion

		#region Disposal

		public override void Destroy()
        {
			// Disposed_ makes repeated Destroy calls free the embedded frame only once.
			if (!Disposed_)
            {
				_CustomFunctionFrame.Free();
				Disposed_ = true;
			}
		}

		#endregion

		#region Methods
		
		void SetUp()
		{
			_CustomFunctionFrame.Top = 0;
			_CustomFunctionFrame.Left = 0;
			// The panel sits directly below the embedded frame, and the width is the larger of the
			// two, so widths of 400 and 350 give 400.
			pSeismicData.Top = _CustomFunctionFrame.Top + _CustomFunctionFrame.Height;
			pSeismicData.Left = 0;
			this.Width = System.Math.Max(_CustomFunctionFrame.Width, pSeismicData.Width);
			this.Height = _CustomFunctionFrame.Height + pSeismicData.Height;

			switch (_SRSpectrum.SelectedDirection)
			{
				case ESeismicDirection.U:
					rbU.Checked = true;
					break;
				case ESeismicDirection.V:
					rbV.Checked = true;
					break;
				case ESeismicDirection.W:
					rbW.Checked = true;
					break;
			}

			// Unlike SetVerticalComponentEnabled, this does not move a W selection to U when W is
			// disabled.
			rbW.Enabled = _SRSpectrum.SeismicProps.WithVerticalComponent;
		}

		/// <summary>
		/// Returns the parsed value only when it is strictly above min; otherwise it returns v and
		/// paints the box red. Success paints it white, and CheckInput reads only these colours.
		/// </summary>
		double ExtractValue(ref TEdit e, double v = 1.0, double min = 0.001)
		{
			double result;

			try
			{
				if (GeneralTools.IsDouble(e.Text, true))
				{
					result = GeneralTools.StringToFloat(e.Text);
					if (result > min)
					{
						e.Color = TColor.clWhite;
					}
					else
					{
						result = v;
						e.Color = TColor.clRed;
					}
				}
				else
				{
					result = v;
					e.Color = TColor.clRed;
				}
			}
			catch (Exception)
			{
				result = v;
				e.Color = TColor.clRed;
			}
			return result;
		}

		public void RefreshData()
		{
			// This goes through the CustomFunctionFrame property, which is the frame built in the
			// constructor unless the setter has replaced it.
			CustomFunctionFrame.RefreshData();
			eAcceleration.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", _SRSpectrum.Acceleration_Ref);
			ePeriod.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", _SRSpectrum.Period_Ref);
			eDispFactor.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", _SRSpectrum.DisplacementFactor);
		}

		bool CheckInput()
		{
			bool result;
			// A single red box is enough to report the whole input as invalid.
			if (((int)eAcceleration.Color == (int)TColor.clRed) || ((int)ePeriod.Color == (int)TColor.clRed) || ((int)eDispFactor.Color == (int)TColor.clRed))
				result = false;
			else
				result = true;
			return result;
		}

		void SetVerticalComponentEnabled(bool show)
		{
			_VerticalComponentEnabled = show;
			if (show)
			{
				rbW.Enabled = true;
				// Enabling W also checks it, but SelectedDirection is not changed here.
				rbW.Checked = true;
			}
			else
			{
				rbW.Enabled = false;
				if (_SRSpectrum.SelectedDirection == ESeismicDirection.W)
				{
					// This keeps the spectrum from staying on a direction that can no longer be
					// chosen.
					_SRSpectrum.SelectedDirection = ESeismicDirection.U;
					rbU.Checked = true;
				}
			}
		}

		#endregion

		#region setter/getter

		[Browsable(false)]
		public TCustomFunctionFrame CustomFunctionFrame
		{
			get
			{
				var result = _CustomFunctionFrame; 
				return result;
			}

			set
			{
				_CustomFunctionFrame = value;
			}
		}

		[Browsable(false)]
		public bool VerticalComponentEnabled
        {
			set
            {
				SetVerticalComponentEnabled(value);
			}
        }

		#endregion

		#region Delegates and Events

		public TOnDataChanged OnUpdate = null;
		public TOnInputCheck OnInputCheck = null;
		
		#endregion
	}
}
