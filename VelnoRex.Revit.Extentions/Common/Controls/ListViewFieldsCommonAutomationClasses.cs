/*
 * Keeps a snapshot of each ListView row, with its current index, default index and check state, so
 * the rows can be sorted back into default order. The class at the end does that sort. The middle
 * class maps three English group names to localized labels; any other name passes through
 * unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace VelnoRex.Revit.Extentions.Common.Controls
{
    public class ListViewFieldsOrderListClass
    {
        public ListViewItem clone;
        public int currentIndex;
        public int defaultIndex;
        public bool check;
        public ListViewFieldsOrderListClass(ListViewItem clone, int currentIndex, int defaultIndex, bool check)
        {
            this.clone = clone;
            this.currentIndex = currentIndex;
            this.defaultIndex = defaultIndex;
            this.check = check;
        }
    }

    public class ListViewFieldsTranslation
    {
        public static string TranslateGroupField(string value)
        {
            // Under "en" no lookup is done at all. Each lookup's fallback ends with a period, so
            // an unresolved key shows text that differs from the English input.
            if (Ac.Mui.Localization.Language == "en")
            {
                return value;
            }

            if(value == "Identity Data")
            {
                return Ac.Mui.Localization.GetString("labelIdentityData", "Identity Data.");
            }
            if(value == "Other")
            {
                return Ac.Mui.Localization.GetString("labelOther", "Other.");
            }
            if(value == "Graphics")
            {
                return Ac.Mui.Localization.GetString("labelGraphics", "Graphics.");
            }

            return value;

        }
    }

    public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
    {
        public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
        {
            // Sorts ascending, so entries with default indexes 3, 0 and 1 come out in the order 0,
            // 1, 3.
            return index1.defaultIndex.CompareTo(index2.defaultIndex);
        }
    }
}
