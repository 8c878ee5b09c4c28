using System;

namespace PorterTracking.Core
{
	public class CheckBox_ListItem
	{
		/// <summary>
		/// Copies six members only; fkParentId, Index and IsBold keep their defaults of null, 0 and
		/// false. source must not be null.
		/// </summary>
		public CheckBox_ListItem(CheckBox_ListItem source)
		{
			this.pkItemId = source.pkItemId;
			Title = source.Title;
			Icon = source.Icon;
			Disabled = source.Disabled;
			Selected = source.Selected;
			TextHexColor = source.TextHexColor;
		}

        public CheckBox_ListItem()
        { }


		public long pkItemId { get; set; }

		public long? fkParentId { get; set; }

		public string Title { get; set; }

		public string Icon { get; set; }


		public bool Disabled { get; set; }

		public bool Selected { get; set; }

        public Int32 Index { get; set; }

        public string TextHexColor { get; set; }

        public bool IsBold { get; set; }
    }
}
