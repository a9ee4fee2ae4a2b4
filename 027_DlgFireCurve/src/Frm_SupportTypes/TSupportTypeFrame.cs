/*
 * Frame that offers ten speed buttons for choosing a support type, plus an "other" button, and
 * exposes the choice as an integer index. Each click handler assigns a fixed index to
 * SupportIndex. Its setter updates every button's Down state and then raises OnChange. The index
 * order does not follow the button numbers: SpeedButton7 gives 5, SpeedButton6 gives 6,
 * SpeedButton8 gives 7, SpeedButton10 gives 8 and SpeedButton9 gives 9.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Frm_SupportTypes
{
	public partial class TSupportTypeFrame : Borland.Vcl.TFrame 
	{
        public Borland.Vcl.TSpeedButton SpeedButton1;
        public Borland.Vcl.TSpeedButton SpeedButton3;
        public Borland.Vcl.TSpeedButton SpeedButton2;
        public Borland.Vcl.TSpeedButton SpeedButton4;
        public Borland.Vcl.TSpeedButton SpeedButton5;
        public Borland.Vcl.TSpeedButton SpeedButton7;
        public Borland.Vcl.TSpeedButton SpeedButton6;
        public Borland.Vcl.TSpeedButton SpeedButton9;
        public Borland.Vcl.TSpeedButton SpeedButton10;
        public Borland.Vcl.TSpeedButton SpeedButton8;
        public Borland.Vcl.TSpeedButton sbOther;

		public TSupportTypeFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public void SpeedButton1Click(object Sender)
		{
			SupportIndex = 0;
		}


		public void SpeedButton2Click(object Sender)
		{
			SupportIndex = 1;
		}


		public void SpeedButton3Click(object Sender)
		{
			SupportIndex = 2;
		}


		public void SpeedButton4Click(object Sender)
		{
			SupportIndex = 3;
		}


		public void SpeedButton5Click(object Sender)
		{
			SupportIndex = 4;
		}


		public void SpeedButton7Click(object Sender)
		{
			SupportIndex = 5;
		}


		public void SpeedButton6Click(object Sender)
		{
			SupportIndex = 6;
		}


		public void SpeedButton8Click(object Sender)
		{
			SupportIndex = 7;
		}


		public void SpeedButton10Click(object Sender)
		{
			SupportIndex = 8;
		}


		public void SpeedButton9Click(object Sender)
		{
			SupportIndex = 9;
		}

        /// <summary>
        /// Current selection. It starts at 0, so assigning 0 before any other value leaves every
        /// button as it is and raises no OnChange.
        /// </summary>
        internal int FIndex;
        internal void SetIndex([In] int val)
        {
            // An equal value returns at once, so choosing the index that is already selected never
            // raises OnChange.
            if (val != FIndex)
            {
                FIndex = val;
                SpeedButton1.Down = (val == 0);
                SpeedButton2.Down = (val == 1);
                SpeedButton3.Down = (val == 2);
                SpeedButton4.Down = (val == 3);
                SpeedButton5.Down = (val == 4);
                SpeedButton7.Down = (val == 5);
                SpeedButton6.Down = (val == 6);
                SpeedButton8.Down = (val == 7);
                SpeedButton10.Down = (val == 8);
                SpeedButton9.Down = (val == 9);
                // Any index outside 0..9, such as -1 or 10, leaves all ten numbered buttons up and
                // puts sbOther down.
                sbOther.Down = ((val >= 0) && (val < 10)) ? false : true;
                // OnChange fires only after all Down states are set, so a handler sees the frame
                // already showing the new index.
                if (get_OnChange() != null)
                {
                    get_OnChange()(this);
                }
            }
        }


        /// <summary>
        /// Holds a single handler. Adding through the event replaces it, and removing clears it
        /// only for the same delegate.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FOnChange;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        [Browsable(false)]
        public event Borland.Vcl.TNotifyEvent OnChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnChange(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (FOnChange == value) set_OnChange(null); }
        }

        /// <summary>
        /// Reading returns FIndex. Writing goes through SetIndex, so button states and OnChange
        /// follow every real change.
        /// </summary>
        [Browsable(false)]
        public int SupportIndex
        {
            get { return FIndex; }
            [param: In] set { SetIndex(value); }
        }

		
	}
}
