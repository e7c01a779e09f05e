using System.Windows.Controls;

namespace BridaVex.Forms.WPF
{
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// A null box or an empty name leaves the current selection unchanged.
        /// </summary>
        public static void SetSelectedItemByText(this ComboBox comboBox, string itemName)
        {
            if (comboBox == null || string.IsNullOrEmpty(itemName))
                return;

            foreach (var item in comboBox.Items)
            {
                // Items are matched by ToString, and the first match wins.
                if (item?.ToString() == itemName)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
            // When nothing matches, the selection is cleared.
            comboBox.SelectedIndex = -1;
        }
    }
}
