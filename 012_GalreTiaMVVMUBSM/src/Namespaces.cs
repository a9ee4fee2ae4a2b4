// Namespaces that files of the bindable UBSM wrappers import but that hold no types they use.
namespace GalreTia.MVVM.Model { }
namespace GalreTia.MVVM.General { }
namespace GalreTia.MVVM.UBSM.Structural { }
namespace GalreTia.UBSM.Geometry { }
