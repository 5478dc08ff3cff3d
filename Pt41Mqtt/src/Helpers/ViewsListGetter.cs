/*
 * Supplies the app's navigable views as ViewItem entries for the shared view lookup. GetItems
 * starts from the base class's shared items and appends this app's views, each paired with an
 * existence check and a factory that goes through the matching lazy property below. The private
 * fields are the shared state: a view is created the first time its property or factory is used,
 * and every later request returns that same object. TopStack follows the same lazy pattern but is
 * not registered in the list.
 */
using System.Collections.Generic;
using Pt41Mqtt.Views;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Views;
using Xamarin.Forms;

namespace Pt41Mqtt.Helpers
{
    /// <summary>
    /// Creates each view lazily and keeps a single instance of it. The list of items is built once
    /// and cached.
    /// </summary>
    public class ViewsListGetter : ViewListGetterBase
    {
        /// <summary>
        /// Null until the first GetItems call, and the same list afterwards.
        /// </summary>
        private List<ViewItem> _items;
        private AboutDeviceView _aboutDeviceView;
        private ConstSettingsView _constSettingsView;
        private SettingsView _settingsView;
        private ZonesMainListScroll _zonesMainScroll;
        private ZoneDetailView _zoneDetailView;
        private Grid _topStack;
        private ProgramDetailView _programsGrid;
        private DayDetailView _dayDetailGrid;

        public override List<ViewItem> GetItems()
        {
            // The cached list itself is returned, so a caller that adds or removes items changes
            // what every later call receives.
            if (_items != null) return _items;
            // The base class's shared items come first, and this app's views are appended after
            // them.
            _items = GetSharedViewItems();
            // The first delegate only checks the backing field, so asking whether a view exists
            // never creates it. The second delegate creates the view on demand.
            _items.Add(new ViewItem(typeof(DayDetailView), () => _dayDetailGrid != null, () => DayDetailGrid));
            _items.Add(new ViewItem(typeof(ProgramDetailView), () => _programsGrid != null, () => ProgramsGrid));
            _items.Add(new ViewItem(typeof(ZoneDetailView), () => _zoneDetailView != null, () => ZoneDetailView));
            _items.Add(new ViewItem(typeof(ZonesMainListScroll), () => _zonesMainScroll != null, () => ZonesMainScroll));
            _items.Add(new ViewItem(typeof(SettingsView), () => _settingsView != null, () => SettingsView));
            // SettingsViewBase maps to the same SettingsView instance, so a lookup by either type
            // returns one shared view.
            _items.Add(new ViewItem(typeof(SettingsViewBase), () => _settingsView != null, () => SettingsView));
            _items.Add(new ViewItem(typeof(ConstSettingsView), () => _constSettingsView != null, () => ConstSettingsView));
            _items.Add(new ViewItem(typeof(AboutDeviceView), () => _aboutDeviceView != null, () => AboutDeviceView));
            return _items;
        }


        public AboutDeviceView AboutDeviceView
        {
            get
            {
                if (_aboutDeviceView == null)
                {
                    _aboutDeviceView = new AboutDeviceView();
                }
                return _aboutDeviceView;
            }
        }

        public ConstSettingsView ConstSettingsView
        {
            get
            {
                if (_constSettingsView == null)
                {
                    _constSettingsView = new ConstSettingsView();
                }
                return _constSettingsView;
            }
        }

        /// <summary>
        /// Backs two list entries, SettingsView and SettingsViewBase, so creating it through either
        /// one also makes the other report that the view exists.
        /// </summary>
        public SettingsView SettingsView
        {
            get
            {
                if (_settingsView == null)
                {
                    _settingsView = new SettingsView();
                }
                return _settingsView;
            }
        }


        public ZonesMainListScroll ZonesMainScroll
        {
            get
            {
                if (_zonesMainScroll == null)
                {
                    _zonesMainScroll = new ZonesMainListScroll();
                }
                return _zonesMainScroll;
            }
        }

        public ZoneDetailView ZoneDetailView
        {
            get
            {
                if (_zoneDetailView == null)
                {
                    _zoneDetailView = new ZoneDetailView();
                }
                return _zoneDetailView;
            }
        }

        /// <summary>
        /// Same create-once pattern in short form, but no ViewItem refers to it, so it is reached
        /// only through this property.
        /// </summary>
        public Grid TopStack => _topStack ?? (_topStack = new Grid());

        /// <summary>
        /// The property name differs from its type. GetItems registers it under
        /// typeof(ProgramDetailView), and DayDetailGrid is registered under typeof(DayDetailView)
        /// in the same way.
        /// </summary>
        public ProgramDetailView ProgramsGrid
        {
            get
            {
                if (_programsGrid == null)
                {
                    _programsGrid = new ProgramDetailView();
                }
                return _programsGrid;
            }
        }

        public DayDetailView DayDetailGrid
        {
            get
            {
                if (_dayDetailGrid == null)
                {
                    _dayDetailGrid = new DayDetailView();
                }
                return _dayDetailGrid;
            }
        }
    }
}
