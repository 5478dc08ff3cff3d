/*
 * Supplies the list of views the app navigates to as ViewItem entries, each pairing a view type
 * with a check for whether that view already exists and a getter that returns it. GetItems builds
 * the list once, starting from the shared entries of the base class and adding this app's views,
 * and returns the same list on every later call. The views themselves are created lazily by the
 * properties at the end, each kept in its field and reused afterwards, so a view exists only once
 * something has read its property.
 */
using Pt32WifiMqtt.Data;
using OpenthermDataProject.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Models;
using SharedProjectQuamemex.Views;
using System.Collections.Generic;
using Xamarin.Forms;
using WebModels.Enums;
using SharedProjectQuamemex.LocalizationManager;
using Pt32WifiMqtt.Views;

namespace Pt32WifiMqtt.Helpers
{
    public class ViewsListGetter : ViewListGetterBase
    {
        /// <summary>
        /// Null until the first GetItems call, then reused as the result of every later call.
        /// </summary>
        List<ViewItem> _items;
        OpenthermErrorHistoryView _errorHistoryView;
        Pt32HolidayView _pt32HolidayView;
        GeofencingView _geofencingView;
        Pt32OtInfoView _pt32OtInfoView;
        TuvDataView _tuvDataView;
        AllDevicesView _allDevicesView;
        AboutDeviceView _aboutDeviceView;
        ConstSettingsView _constantsSettingsView;
        SettingsView _settingsView;
        DayDetailView _dayDetailGrid;
        FirstPageGrid _firsPageGrid;
        ProgramDetailView _programsGrid;

        public override List<ViewItem> GetItems()
        {
            if (_items == null)
            {
                _items = GetSharedViewItems();

                // The existence check reads the field and not the property, so asking whether a
                // view exists never creates it.
                _items.Add(new ViewItem(typeof(DayDetailView), () => _dayDetailGrid != null, () => DayDetailView));
                _items.Add(new ViewItem(typeof(SettingsView), () => _settingsView != null, () => SettingsView));
                // Requests for SettingsViewBase are given the same SettingsView instance.
                _items.Add(new ViewItem(typeof(SettingsViewBase), () => _settingsView != null, () => SettingsView));
                _items.Add(new ViewItem(typeof(ProgramDetailView), () => _programsGrid != null, () => ProgramDetailView));
                _items.Add(new ViewItem(typeof(FirstPageGrid), () => _firsPageGrid != null, () => FirstPageGrid));
                _items.Add(new ViewItem(typeof(ConstSettingsView), () => _constantsSettingsView != null, () => ConstantsSettingsView));
                _items.Add(new ViewItem(typeof(AboutDeviceView), () => _aboutDeviceView != null, () => AboutDeviceView));
                // Requests for AppStartedForFirstTimeView are given the same AboutDeviceView
                // instance and use its existence check.
                _items.Add(new ViewItem(typeof(AppStartedForFirstTimeView), () => _aboutDeviceView != null, () => AboutDeviceView));
                _items.Add(new ViewItem(typeof(AllDevicesView), () => _allDevicesView != null, () => AllDevicesView));
                _items.Add(new ViewItem(typeof(TuvDataView), () => _tuvDataView != null, () => TuvDataView));
                _items.Add(new ViewItem(typeof(Pt32OtInfoView), () => _pt32OtInfoView != null, () => Pt32OtInfoView));
                _items.Add(new ViewItem(typeof(GeofencingView), () => _geofencingView != null, () => GeofencingView));
                _items.Add(new ViewItem(typeof(Pt32HolidayView), () => _pt32HolidayView != null, () => Pt32HolidayView));
                _items.Add(new ViewItem(typeof(OpenthermErrorHistoryView), () => _errorHistoryView != null, () => ErrorHistoryView));
            }

            return _items;
        }

        /// <summary>
        /// The first read creates the view and stores it in its field, and every later read returns
        /// that stored object.
        /// </summary>
        public OpenthermErrorHistoryView ErrorHistoryView => _errorHistoryView ?? (_errorHistoryView = new OpenthermErrorHistoryView());
        public Pt32HolidayView Pt32HolidayView => _pt32HolidayView ?? (_pt32HolidayView = new Pt32HolidayView());
        public GeofencingView GeofencingView => _geofencingView ?? (_geofencingView = new GeofencingView());
        public Pt32OtInfoView Pt32OtInfoView => _pt32OtInfoView ?? (_pt32OtInfoView = new Pt32OtInfoView());
        public TuvDataView TuvDataView => _tuvDataView ?? (_tuvDataView = new TuvDataView());
        public AllDevicesView AllDevicesView => _allDevicesView ?? (_allDevicesView = new AllDevicesView());
        public AboutDeviceView AboutDeviceView => _aboutDeviceView ?? (_aboutDeviceView = new AboutDeviceView());
        public ConstSettingsView ConstantsSettingsView => _constantsSettingsView ?? (_constantsSettingsView = new ConstSettingsView());
        public SettingsView SettingsView => _settingsView ?? (_settingsView = new SettingsView());
        /// <summary>
        /// Field names differ from their properties here: _dayDetailGrid backs DayDetailView,
        /// _firsPageGrid backs FirstPageGrid and _programsGrid backs ProgramDetailView.
        /// </summary>
        public DayDetailView DayDetailView => _dayDetailGrid ?? (_dayDetailGrid = new DayDetailView());
        public FirstPageGrid FirstPageGrid => _firsPageGrid ?? (_firsPageGrid = new FirstPageGrid());
        public ProgramDetailView ProgramDetailView => _programsGrid ?? (_programsGrid = new ProgramDetailView());
    }
}
