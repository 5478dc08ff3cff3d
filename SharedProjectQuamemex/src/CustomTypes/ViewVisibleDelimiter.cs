using System;

namespace SharedProjectQuamemex.CustomTypes
{
    /// <summary>
    /// Says whether an item tied to a view type is shown when one pane is on screen and when two
    /// panes are.
    /// </summary>
    public class ViewVisibleDelimiter
    {
        private readonly bool _isVisibleInSingleView;
        private readonly bool _isVisibleInDualView;

        public ViewVisibleDelimiter(Type typeOfView, bool isVisibleInSingleView, bool isVisibleInDualView = true)
        {
            TypeOfView = typeOfView;
            _isVisibleInSingleView = isVisibleInSingleView;
            _isVisibleInDualView = isVisibleInDualView;
        }

        public Type TypeOfView { get; }

        public bool ShouldBeVisible(bool isDualScreen)
        {
            return isDualScreen ? _isVisibleInDualView : _isVisibleInSingleView;
        }
    }
}
