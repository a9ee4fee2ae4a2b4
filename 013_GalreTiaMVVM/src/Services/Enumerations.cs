using GalreTia.MVVM.Services;
using System.ComponentModel;

namespace GalreTia.MVVM.Services
{
    /// <summary>
    /// This enum defines the common enumeration of button presses that can generated in 
    /// the Show function of the IMessenger interface. The enumeration should be converted
    /// to the target implementation. I.e. for a WPF implementation the MessageBoxResult
    /// can be used for conversion.
    /// </summary>
    public enum MessageBoxResult
    {
        /// <summary>
        /// Values match the WPF MessageBoxResult numbers, so a cast converts directly; 3 to 5 are
        /// unused.
        /// </summary>
        None = 0, //!< Default
        OK = 1, //!< OK button
        Cancel = 2, //!< Cancel button
        Yes = 6, //!< Yes button
        No = 7 //!< No button
    }

    /// <summary>
    /// This enum defines the common enumeration of button that should be displayed by 
    /// the Show function of the IMessenger interface. The enumeration should be converted
    /// to the target implementation. I.e. for a WPF implementation the MessageBoxButton
    /// can be used for conversion.
    /// </summary>
    public enum MessageBoxButton
    {
        /// <summary>
        /// Value 2 is skipped to keep the WPF MessageBoxButton numbering, so a cast converts
        /// directly.
        /// </summary>
        OK = 0, //!< OK button
        OKCancel = 1, //!< OK, Cancel buttons
        YesNoCancel = 3, //!< Yes, No, Cancel buttons
        YesNo = 4 //!< Yes, No buttons
    }

    /// <summary>
    /// This enum defines the common enumeration of images that should be displayed by 
    /// the Show function of the IMessenger interface. The enumeration should be converted
    /// to the target implementation. I.e. for a WPF implementation the MessageBoxImage
    /// can be used for conversion.
    /// </summary>
    public enum MessageBoxImage
    {
        /// <summary>
        /// Several names share one value, so converting back from a number yields only one of the
        /// aliases.
        /// </summary>
        None = 0, //!< Default
        Error = 16, //!< Error symbol
        /// <summary>
        /// Hand and Stop equal Error at 16, so they display the same symbol.
        /// </summary>
        Hand = 16, //!< Hand symbol
        Stop = 16, //!< Stop symbol
        Question = 32, //!< Question mark symbol
        Exclamation = 48, //!< Exclamation mark symbol
        /// <summary>
        /// Warning equals Exclamation at 48.
        /// </summary>
        Warning = 48, //!< Warning symbol (Exclamation)
        Information = 64, //!< Information symbol (Asterisk)
        /// <summary>
        /// Asterisk equals Information at 64.
        /// </summary>
        Asterisk = 64 //!< Asterisk information symbol
    }
}

namespace GalreTia.MVVM
{
    /// <summary>
    /// This enum holds language entries that are supported by the framework.
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// Description holds the two-letter culture code, while LocalizedDescription supplies the
        /// display name from the Languages resources.
        /// </summary>
        [Description("en")]
        [LocalizedDescription("English", typeof(GalreTia.MVVM.Languages.Languages))]
        English,
        [Description("nl")]
        [LocalizedDescription("Dutch", typeof(GalreTia.MVVM.Languages.Languages))]
        Dutch,
        [Description("es")]
        [LocalizedDescription("Spanish", typeof(GalreTia.MVVM.Languages.Languages))]
        Spanish,
        [Description("fr")]
        [LocalizedDescription("French", typeof(GalreTia.MVVM.Languages.Languages))]
        French,
        [Description("de")]
        [LocalizedDescription("German", typeof(GalreTia.MVVM.Languages.Languages))]
        German,
        [Description("it")]
        [LocalizedDescription("Italian", typeof(GalreTia.MVVM.Languages.Languages))]
        Italian,
        [Description("ru")]
        [LocalizedDescription("Russian", typeof(GalreTia.MVVM.Languages.Languages))]
        Russian,
        [Description("lt")]
        [LocalizedDescription("Lithuanian", typeof(GalreTia.MVVM.Languages.Languages))]
        Lithuanian,
        [Description("lv")]
        [LocalizedDescription("Latvian", typeof(GalreTia.MVVM.Languages.Languages))]
        Latvian,
    }

}
