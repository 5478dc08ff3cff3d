/*
 * Code-behind that only loads its compiled XAML through InitializeComponent and adds nothing else.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedProjectQuamemex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditUserScrollView : Grid
    {

        #region Constructors

        public EditUserScrollView()
        {
            InitializeComponent();
        }

        #endregion
    }

}
