// Stand-in for BSThermics.Tools (the BSThermics library is not in the repo and not served):
// the states, methods and notifiers that 038 names. Names that 038's files use for one state
// are one value.
using System;

namespace BSThermics.Tools
{
    /// <summary>State of one problem panel and of its sub-problems.</summary>
    public enum Status
    {
        ToDo, None = ToDo, Ready = ToDo, NotChecked = ToDo,
        Waiting,
        Preprocessed,
        Exported,
        Running, Calculating = Running,
        AllOK, Calculated = AllOK, ReadyToWork = AllOK,
        Failed, CalculationFailed = Failed,
        Warning, ErrorInLink = Warning
    }

    /// <summary>State of a whole frame of problems, as the main window reads it.</summary>
    public enum MainState
    {
        ReadyToCalculate, NotCalculated = ReadyToCalculate,
        Calculating,
        AllSetsCalculated, Succeeded = AllSetsCalculated, Empty = AllSetsCalculated,
        CalculationFailed, ChangesPending = CalculationFailed, NewChanges = CalculationFailed,
        NoDataToCalculate,
        OpenError
    }

    /// <summary>How a problem is calculated: custom finite elements or a standard fire set.</summary>
    public enum CalculationMethod { StationaryTemperatures, Custom, BackwardEuler = Custom }

    /// <summary>Tag put in an exception's Data["ERROR_TYPE"] by the solver.</summary>
    public enum CalculationProblem { Unknown, MissingBoundaryFunctions }

    public class StatusChangedArgs : EventArgs
    {
        public StatusChangedArgs(MainState mainState) { MainState = mainState; }
        public MainState MainState { get; private set; }
    }

    public delegate void SelectionNotifier(int index);
    public delegate void OperationNotifier(string caption, int progress);
    public delegate void StatusNotifier(Status status, string message);
}
