/*
 * Plain data holder for watermark text and styling in three bands, top, bottom and middle, with
 * each value kept as an unparsed string. It is filled either field by field after the empty
 * constructor or all at once through the 28-argument constructor.
 */
namespace DalmeDex.Licenses
{
    public class Watermark
    {
        /// <summary>
        /// Top band: placement, styling and up to four text lines.
        /// </summary>
        public string TopWM_Position;
        public string TopWM_Org;
        public string TopWM_FontSize;
        public string TopWM_Color;
        public string TopWM_Opacity;
        public string TopWM_VerticalOffset;
        public string TopWM_Line1;
        public string TopWM_Line2;
        public string TopWM_Line3;
        public string TopWM_Line4;

        /// <summary>
        /// The bottom band mirrors the top band field for field.
        /// </summary>
        public string BtmWM_Position;
        public string BtmWM_Org;
        public string BtmWM_FontSize;
        public string BtmWM_Color;
        public string BtmWM_Opacity;
        public string BtmWM_VerticalOffset;
        public string BtmWM_Line1;
        public string BtmWM_Line2;
        public string BtmWM_Line3;
        public string BtmWM_Line4;

        /// <summary>
        /// The middle band has the same styling fields but only two text lines.
        /// </summary>
        public string MidWM_Position;
        public string MidWM_Org;
        public string MidWM_FontSize;
        public string MidWM_Color;
        public string MidWM_Opacity;
        public string MidWM_VerticalOffset;
        public string MidWM_Line1;
        public string MidWM_Line2;
 
        /// <summary>
        /// Leaves every field null for callers that set the fields one by one.
        /// </summary>
        public Watermark()
        {
        }

        /// <summary>
        /// The arguments are positional and all strings, so swapping two of them still compiles and
        /// puts a value in the wrong field. The order is top, bottom, then middle, matching the
        /// field order.
        /// </summary>
        public Watermark(string topWM_Position,
        string topWM_Org,
        string topWM_FontSize,
        string topWM_Color,
        string topWM_Opacity,
        string topWM_VerticalOffset,
        string topWM_Line1,
        string topWM_Line2,
        string topWM_Line3,
        string topWM_Line4,

        string btmWM_Position,
        string btmWM_Org,
        string btmWM_FontSize,
        string btmWM_Color,
        string btmWM_Opacity,
        string btmWM_VerticalOffset,
        string btmWM_Line1,
        string btmWM_Line2,
        string btmWM_Line3,
        string btmWM_Line4,

        string midWM_Position,
        string midWM_Org,
        string midWM_FontSize,
        string midWM_Color,
        string midWM_Opacity,
        string midWM_VerticalOffset,
        string midWM_Line1,
        string midWM_Line2)
        {
            TopWM_Position = topWM_Position;
            TopWM_Org = topWM_Org;
            TopWM_FontSize = topWM_FontSize;
            TopWM_Color = topWM_Color;
            TopWM_Opacity = topWM_Opacity;
            TopWM_VerticalOffset = topWM_VerticalOffset;
            TopWM_Line1 = topWM_Line1;
            TopWM_Line2 = topWM_Line2;
            TopWM_Line3 = topWM_Line3;
            TopWM_Line4 = topWM_Line4;

            BtmWM_Position = btmWM_Position;
            BtmWM_Org = btmWM_Org;
            BtmWM_FontSize = btmWM_FontSize;
            BtmWM_Color = btmWM_Color;
            BtmWM_Opacity = btmWM_Opacity;
            BtmWM_VerticalOffset = btmWM_VerticalOffset;
            BtmWM_Line1 = btmWM_Line1;
            BtmWM_Line2 = btmWM_Line2;
            BtmWM_Line3 = btmWM_Line3;
            BtmWM_Line4 = btmWM_Line4;

           // The middle band takes the last eight arguments.
           MidWM_Position = midWM_Position;
           MidWM_Org = midWM_Org;
           MidWM_FontSize = midWM_FontSize;
           MidWM_Color = midWM_Color;
           MidWM_Opacity = midWM_Opacity;
           MidWM_VerticalOffset = midWM_VerticalOffset;
           MidWM_Line1 = midWM_Line1;
           MidWM_Line2 = midWM_Line2;
      }
        
    }
}
