/*
 * Wraps the dynamic-load data objects for binding. DynamicBehaviour pairs a behaviour type with
 * support-acceleration settings, a function type string and a keyed list of numeric parameters.
 * DynamicDomain describes period, sampling and result-point settings. Every scalar property reads
 * from and writes to the wrapped _data, then raises OnPropertyChanged under the property's own
 * name. SupportAccelerationParameters hangs off DynamicBehaviour as a nested wrapper. No setter
 * validates or relates values, so ranges and combinations are not enforced at this layer.
 */
using System;
using GalreTia.UBSM.Analysis.Loads;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.Analysis.Loads;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class DynamicBehaviour : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.DynamicBehaviour>, IEquatable<DynamicBehaviour>
    {
        /// <summary>
        /// Equality defers to the wrapped data, so nested settings count only as far as that data's
        /// own Equals compares them; other must be non-null.
        /// </summary>
        public bool Equals(DynamicBehaviour other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
         
        public DynamicBehaviourType BehaviourType
        {
            get { return _data.BehaviourType; }
            set
            {
                _data.BehaviourType = value;
                OnPropertyChanged("BehaviourType");
            }
        }
        public SupportAccelerationParameters SupportAccelerationSettings { get; private set; }

        /// <summary>
        /// FunctionType is a free string with no check at this layer, unlike the enum-typed
        /// BehaviourType above it.
        /// </summary>
        public string FunctionType
        {
            get { return _data.FunctionType; }
            set
            {
                _data.FunctionType = value;
                OnPropertyChanged("FunctionType");
            }
        }

        /// <summary>
        /// Parameters pair a key with a double through KeyDoubleValue wrappers instead of fixed
        /// properties, so a new parameter kind needs no new member here.
        /// </summary>
        public ObservableNotifyCollection<KeyDoubleValue, GalreTia.UBSM.General.KeyDoubleValue> Parameters { get; private set; }
        #endregion
    }

    public class SupportAccelerationParameters : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.SupportAccelerationParameters>, IEquatable<SupportAccelerationParameters>
    {
        public bool Equals(SupportAccelerationParameters other)
        {
            return (Data.Equals(other.Data));
        }

        #region Properties
        public double Acceleration
        {
            get { return _data.Acceleration; }
            set
            {
                _data.Acceleration = value;
                OnPropertyChanged("Acceleration");
            }
        }
        /// <summary>
        /// Direction is a Vector3 wrapper from the MVVM math namespace, written in full here. Its
        /// components change through that wrapper, since this class only has a private setter for
        /// it.
        /// </summary>
        public MVVM.UBSM.Math.Vector3 Direction { get; private set; }
        #endregion
    }

    public class DynamicDomain : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Loads.DynamicDomain>, IEquatable<DynamicDomain>
    {
        public bool Equals(DynamicDomain other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// Periodic, Synchronized and UseAbsolutePeriod are independent flags: setting one neither
        /// clears nor checks the others.
        /// </summary>
        public bool Periodic
        {
            get { return _data.Periodic; }
            set
            {
                _data.Periodic = value;
                OnPropertyChanged("Periodic");
            }
        }
        public bool Synchronized
        {
            get { return _data.Synchronized; }
            set
            {
                _data.Synchronized = value;
                OnPropertyChanged("Synchronized");
            }
        }
        public bool UseAbsolutePeriod
        {
            get { return _data.UseAbsolutePeriod; }
            set
            {
                _data.UseAbsolutePeriod = value;
                OnPropertyChanged("UseAbsolutePeriod");
            }
        }
        /// <summary>
        /// AbsolutePeriod and RelativePeriodFraction are both kept whatever UseAbsolutePeriod
        /// holds, so switching the flag back and forth loses neither value.
        /// </summary>
        public double AbsolutePeriod
        {
            get { return _data.AbsolutePeriod; }
            set
            {
                _data.AbsolutePeriod = value;
                OnPropertyChanged("AbsolutePeriod");
            }
        }
        public int RelativePeriodReferenceMode
        {
            get { return _data.RelativePeriodReferenceMode; }
            set
            {
                _data.RelativePeriodReferenceMode = value;
                OnPropertyChanged("RelativePeriodReferenceMode");
            }
        }
        public double RelativePeriodFraction
        {
            get { return _data.RelativePeriodFraction; }
            set
            {
                _data.RelativePeriodFraction = value;
                OnPropertyChanged("RelativePeriodFraction");
            }
        }
        /// <summary>
        /// SamplePoints and MinimumSamplePointsPerPeriod accept any int, zero or negative included,
        /// since the setters do no range check.
        /// </summary>
        public int SamplePoints
        {
            get { return _data.SamplePoints; }
            set
            {
                _data.SamplePoints = value;
                OnPropertyChanged("SamplePoints");
            }
        }
        public bool EnforceMinimumSamplePointsPerPeriod
        {
            get { return _data.EnforceMinimumSamplePointsPerPeriod; }
            set
            {
                _data.EnforceMinimumSamplePointsPerPeriod = value;
                OnPropertyChanged("EnforceMinimumSamplePointsPerPeriod");
            }
        }
        public int MinimumSamplePointsPerPeriod
        {
            get { return _data.MinimumSamplePointsPerPeriod; }
            set
            {
                _data.MinimumSamplePointsPerPeriod = value;
                OnPropertyChanged("MinimumSamplePointsPerPeriod");
            }
        }
        public int ResultPoints
        {
            get { return _data.ResultPoints; }
            set
            {
                _data.ResultPoints = value;
                OnPropertyChanged("ResultPoints");
            }
        }
        /// <summary>
        /// Like every setter in this class, ApplyQSC notifies after the write even when the value
        /// is unchanged.
        /// </summary>
        public bool ApplyQSC
        {
            get { return _data.ApplyQSC; }
            set
            {
                _data.ApplyQSC = value;
                OnPropertyChanged("ApplyQSC");
            }
        }
        #endregion
    }
}
