[assembly: global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("Pt32WifiMqtt.Views.TuvDataView.xaml", "Views/TuvDataView.xaml", typeof(global::Pt32WifiMqtt.Views.TuvDataView))]

namespace Pt32WifiMqtt.Views {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\TuvDataView.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public class TuvDataView : global::Xamarin.Forms.ScrollView {
        
        private global::Pt32WifiMqtt.ViewModels.TuvDataViewModel _viewModel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout topStack;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::OpenthermDataProject.Views.OtConstantsView otConstantsView;
        
        public TuvDataView() {
            this.InitializeComponent();
            this._viewModel = ((Pt32WifiMqtt.ViewModels.TuvDataViewModel)(this.BindingContext));
            Xamarin.Forms.Grid mLayout = SharedProjectQuamemex.Helpers.ViewHelper.GetDetailHeaderLabelLayout(new Xamarin.Forms.Binding() {
                        Source = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.SettingsImageSource
                    }, OpenthermDataProject.OtStrings.OpenThermSetting, true);
            mLayout.Padding = SharedProjectQuamemex.SharedConstants.SharedVisualConstants.PaddingInScroll;
            this.topStack.Children.Add(mLayout);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                var resourceLoader = global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery { AssemblyName = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(TuvDataView)).Assembly.GetName(), ResourcePath = "Views/TuvDataView.xaml", Instance = this});
                if (resourceLoader) {
                    __InitComponentRuntime();
                    return;
                }
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null) {
                    __InitComponentRuntime();
                    return;
            }
            global::Pt32WifiMqtt.ViewModels.TuvDataViewModel __virtualTuvDataViewModel;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__virtualTuvDataViewModel = new global::Pt32WifiMqtt.ViewModels.TuvDataViewModel(), new global::System.Uri("Views\\TuvDataView.xaml;assembly=" + "Pt32WifiMqtt" + "", global::System.UriKind.Relative), 15, 6);
            global::Xamarin.Forms.StackLayout topStack;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(topStack = new global::Xamarin.Forms.StackLayout(), new global::System.Uri("Views\\TuvDataView.xaml;assembly=" + "Pt32WifiMqtt" + "", global::System.UriKind.Relative), 19, 6);
            global::OpenthermDataProject.Views.OtConstantsView __private_name_otConstantsView;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__private_name_otConstantsView = new global::OpenthermDataProject.Views.OtConstantsView(), new global::System.Uri("Views\\TuvDataView.xaml;assembly=" + "Pt32WifiMqtt" + "", global::System.UriKind.Relative), 22, 10);
            global::Xamarin.Forms.StackLayout __virtualStackLayout_topLev;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__virtualStackLayout_topLev = new global::Xamarin.Forms.StackLayout(), new global::System.Uri("Views\\TuvDataView.xaml;assembly=" + "Pt32WifiMqtt" + "", global::System.UriKind.Relative), 18, 4);
            TuvDataView __this;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__this = this, new global::System.Uri("Views\\TuvDataView.xaml;assembly=" + "Pt32WifiMqtt" + "", global::System.UriKind.Relative), 2, 2);
            var nameScope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(__this) ?? new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(__this, nameScope);
            nameScope.RegisterName ("topStack", topStack);
            if (topStack.StyleId == null)
            	topStack.StyleId = "topStack";
            nameScope.RegisterName ("otConstantsView", __private_name_otConstantsView);
            if (__private_name_otConstantsView.StyleId == null)
            	__private_name_otConstantsView.StyleId = "otConstantsView";
            this.topStack = topStack;
            this.otConstantsView = __private_name_otConstantsView;
            __this.SetValue(global::Xamarin.Forms.ScrollView.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 15));
            __this.SetValue(global::Xamarin.Forms.ScrollView.BindingContextProperty, __virtualTuvDataViewModel);
            __virtualStackLayout_topLev.Children.Add(topStack);
            __private_name_otConstantsView.SetValue(global::Xamarin.Forms.Layout.MarginProperty, new global::Xamarin.Forms.Thickness(10, 0, 15, 0));
            __virtualStackLayout_topLev.Children.Add(__private_name_otConstantsView);
            this.Content = __virtualStackLayout_topLev;
        }
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(TuvDataView));
            this.topStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "topStack");
            this.otConstantsView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::OpenthermDataProject.Views.OtConstantsView>(this, "otConstantsView");
        }
    }
}
