/*
 * Common base for the Pt32 view models. AppData and Pt32Data both resolve through the
 * Pt32SpecificData singleton, and CurrentApp hides the inherited member by casting
 * Application.Current to AppBase.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Abstraction;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public abstract class Pt32ViewModelBase : AppViewModelBase<Pt32WifiProgram>
    {

        public override SharedProjectQuamemex.Data.AppWidthDataBase<Pt32WifiProgram> AppData => Pt32SpecificData.GetInstance().AppData;

        public new SharedProjectQuamemex.Pages.AppBase CurrentApp
        {
            get => ((AppBase)(Xamarin.Forms.Application.Current));
        }

        public Pt32SpecificData Pt32Data => Pt32SpecificData.GetInstance();
    }
}
