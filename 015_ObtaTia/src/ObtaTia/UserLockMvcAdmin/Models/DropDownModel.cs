/*
 * Holds the data a view needs to render drop-down controls. DropDownProperty ties a bound property
 * name and its current value to a label, a disabled flag and optional DropDownItem choices. Each
 * choice carries its submitted value, its text, a style to apply when selected and whether
 * selecting it should reveal a panel. DropDownSessionTypes pairs a SessionType selection with the
 * grid it applies to and an error flag.
 */
using ObtaTia.UserLockLibrary;
using System.Collections.Generic;
using System.Web;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    public class DropDownProperty
    {
        public string Label { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }
        public List<DropDownItem> Items { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// Leaves Items null. Use the five-argument overload when the choices are known, or assign
        /// Items before anything enumerates it.
        /// </summary>
        public DropDownProperty(string label, string propertyName, string propertyValue, bool disabled)
        {
            this.Label = label;
            this.PropertyName = propertyName;
            this.PropertyValue = propertyValue;
            this.Disabled = disabled;
        }

        /// <summary>
        /// Chains to the four-argument constructor first, so Items is the only field set here. The
        /// list reference is stored as given.
        /// </summary>
        public DropDownProperty(string label, string propertyName, string propertyValue, bool disabled, List<DropDownItem> items) : this(label, propertyName, propertyValue, disabled)
        {
            this.Items = items;
        }

    }

    public class DropDownItem
    {
        public string Value { get; set; }
        public string Label { get; set; }
        public string StyleOnSelect { get; set; }
        public bool ShowPanelOnSelect { get; set; }

        /// <summary>
        /// ShowPanelOnSelect is false in both three-argument overloads and is set only by the
        /// four-argument ones.
        /// </summary>
        public DropDownItem(string value, string label, string styleOnSelect)
        {
            this.Value = value;
            this.Label = label;
            this.StyleOnSelect = styleOnSelect;
            this.ShowPanelOnSelect = false;
        }

        /// <summary>
        /// Integer values are stored in string form, for example 7 becomes "7", so items built from
        /// ints and from strings compare alike by Value.
        /// </summary>
        public DropDownItem(int value, string label, string styleOnSelect)
        {
            this.Value = value.ToString();
            this.Label = label;
            this.StyleOnSelect = styleOnSelect;
            this.ShowPanelOnSelect = false;
        }

        public DropDownItem(string value, string label, string styleOnSelect, bool showPanelOnSelect)
        {
            this.Value = value;
            this.Label = label;
            this.StyleOnSelect = styleOnSelect;
            this.ShowPanelOnSelect = showPanelOnSelect;
        }

        public DropDownItem(int value, string label, string styleOnSelect, bool showPanelOnSelect)
        {
            this.Value = value.ToString();
            this.Label = label;
            this.StyleOnSelect = styleOnSelect;
            this.ShowPanelOnSelect = showPanelOnSelect;
        }
    }

    public class DropDownSessionTypes
    {
        public SessionType SelectedSessions { get; set; }
        public string GridName { get; set; }
        public bool HasError { get; set; }

        public DropDownSessionTypes(SessionType selectedSessions, string gridName)
        {
            this.SelectedSessions = selectedSessions;
            this.GridName = gridName;
            this.HasError = false;
        }

        /// <summary>
        /// The chained constructor first sets HasError to false, then this body overwrites it with
        /// the given flag.
        /// </summary>
        public DropDownSessionTypes(SessionType selectedSessions, string gridName, bool hasError) : this(selectedSessions, gridName)
        {
            this.HasError = hasError;
        }
    }
}
