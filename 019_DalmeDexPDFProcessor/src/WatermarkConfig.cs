/*
 * Declares plain value types for watermark settings: a typed per-watermark configuration, a flat
 * all-string form with separate top, bottom and middle groups, and a numbered text line.
 */
using System;
using System.Collections;
using System.Drawing;

namespace DalmeDex.PDF.Processor {
	/// <summary>
	/// Without explicit values, TOP is 0, MIDDLE is 1 and BOTTOM is 2.
	/// </summary>
	enum WMPosition {
		TOP,
		MIDDLE,
		BOTTOM
	}
	struct WatermarkConfig{
		public String organization;
		public int fontSize;
		public Color color;
		public float opacity;
		public int verticalOffset;
		public bool isHorizontal;
		/// <summary>
		/// ArrayList holds objects, so element types are not checked at compile time and readers
		/// must cast.
		/// </summary>
		public ArrayList contentList;
	}
	/// <summary>
	/// Apart from IsHorizontal, every field is a string, so sizes, colors, opacities and offsets
	/// are held as unchecked text.
	/// </summary>
	struct WatermarkConfigFlat{
		public bool IsHorizontal;
		//top
		public string topWM_Position;  //<-- this is enum name
		public string topWM_Org;
		public string topWM_FontSize;
		public string topWM_Color;
		public string topWM_Opacity;
		public string topWM_VerticalOffset;
		public string topWM_Line1;
		public string topWM_Line2;
		public string topWM_Line3;
		public string topWM_Line4;
		// bottom
		public string btmWM_Position; //<-- this is enum name
		public string btmWM_Org;
		public string btmWM_FontSize;
		public string btmWM_Color;
		public string btmWM_Opacity;
		public string btmWM_VerticalOffset;
		public string btmWM_Line1;
		public string btmWM_Line2;
		public string btmWM_Line3;
		public string btmWM_Line4;
		// middle
		public string midWM_Position; //<-- this is enum name
		public string midWM_Org;
		public string midWM_FontSize;
		public string midWM_Color;
		public string midWM_Opacity;
		public string midWM_VerticalOffset;
		public string midWM_Line1;
		public string midWM_Line2;
	}
	internal struct WatermarkContent {
		public int lineOrder;
		public String content;
	}
}
