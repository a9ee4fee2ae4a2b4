/*
 * A WPF rule for mail address text: null, non-string or empty input passes, and other text passes
 * only when MailAddress reads it back as exactly the same address.
 */
using System.Globalization;
using System.Windows.Controls;

namespace GalreTia.WPF.ValidationRules
{
    /// <summary>
    /// Accepts an empty text or a valid mail address; anything else gives <see cref="ErrorMessage"/>.
    /// </summary>
    public class EmailValidationRule : ValidationRule
    {
        public string ErrorMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string text = value as string;
            if (string.IsNullOrEmpty(text))
                return ValidationResult.ValidResult;
            try
            {
                return new System.Net.Mail.MailAddress(text).Address == text ? ValidationResult.ValidResult : new ValidationResult(false, ErrorMessage);
            }
            catch (System.FormatException)
            {
                return new ValidationResult(false, ErrorMessage);
            }
        }
    }
}
