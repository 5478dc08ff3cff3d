using System.Linq;
using System.Text.RegularExpressions;
using SharedProjectQuamemex.SharedConstants;
using Xamarin.Forms;

namespace SharedProjectQuamemex.VisualElementsNoSkiaEfModels
{
    /// <summary>
    /// Entry that can be restricted as typed: IsNumeric lets only digits (and . , - +) in,
    /// IsAsciiOnly only ASCII characters, RegexText removes every character that matches it
    /// (e.g. "[^0-9.]" keeps digits and dots), and the text is cut at Entry's MaxLength.
    /// </summary>
    public class EntryStyled : Entry
    {
        bool _isOnWhiteBackground;
        bool _isNumeric;

        public EntryStyled()
        {
            IsOnWhiteBackground = false;
            TextChanged += OnTextChanged;
        }

        /// <summary>
        /// On a white background the text is black, otherwise it is white on the dark page.
        /// </summary>
        public bool IsOnWhiteBackground
        {
            get => _isOnWhiteBackground;
            set
            {
                _isOnWhiteBackground = value;
                TextColor = value ? SharedVisualConstants.BlackColor : SharedVisualConstants.WhiteColor;
                PlaceholderColor = SharedVisualConstants.GreyColorElementsAndUnselected;
                BackgroundColor = value ? SharedVisualConstants.WhiteColor : Color.Transparent;
            }
        }

        public bool IsNumeric
        {
            get => _isNumeric;
            set
            {
                _isNumeric = value;
                Keyboard = value ? Keyboard.Numeric : Keyboard.Default;
            }
        }

        public bool IsAsciiOnly { get; set; }

        /// <summary>
        /// Regular expression of the characters that are not allowed.
        /// </summary>
        public string RegexText { get; set; }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = e.NewTextValue;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            var allowed = text;
            if (IsNumeric)
            {
                allowed = new string(allowed.Where(c => char.IsDigit(c) || ".,-+".Contains(c)).ToArray());
            }

            if (IsAsciiOnly)
            {
                allowed = new string(allowed.Where(c => c < 128).ToArray());
            }

            if (!string.IsNullOrEmpty(RegexText))
            {
                allowed = Regex.Replace(allowed, RegexText, string.Empty);
            }

            // Cut here too, so the limit holds whoever sets the text.
            if (MaxLength >= 0 && allowed.Length > MaxLength)
            {
                allowed = allowed.Substring(0, MaxLength);
            }

            if (allowed != text)
            {
                Text = allowed;
            }
        }
    }
}
