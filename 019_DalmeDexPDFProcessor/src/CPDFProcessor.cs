/*
 * Stamps a PDF held in memory with text watermarks and access permissions and returns the
 * encrypted result as a byte array. AddWatermarkAndPermissions is the entry point. With no
 * watermark text it first tries a quick permissions-only pass through iTextSharp; otherwise, or if
 * that pass throws, it flattens the top, middle and bottom settings into a WatermarkConfigFlat,
 * expands placeholders through ReplaceSymbols and hands the document to Docotic.
 * GetWatermarkConfigs turns the flat settings into one WatermarkConfig per enabled position, and
 * AddWatermark draws each one on every page, either as stacked top or bottom rows or as a grid of
 * rotated middle copies sized by GetMaxFontSizeInRect. The instance caches one IP address in a
 * field, filled on first use of the {ipAddress} placeholder by a two-second web lookup with a
 * fallback to the host's own addresses.
 */
using BitMiracle.Docotic.Pdf;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using BaseFont = iTextSharp.text.pdf.BaseFont;
using PdfContentByte = iTextSharp.text.pdf.PdfContentByte;
using PdfGState = iTextSharp.text.pdf.PdfGState;
using PdfReader = iTextSharp.text.pdf.PdfReader;
using PdfStamper = iTextSharp.text.pdf.PdfStamper;
using Rectangle = iTextSharp.text.Rectangle;

namespace DalmeDex.PDF.Processor
{
  /// <summary>
  /// The only instance state is the cached IP address and the event used to wait for its lookup, so
  /// one instance can process many documents, and every call on it shares that cached address.
  /// </summary>
  public class CPDFProcessor
  {
    #region Positions      
    /// <summary>
    /// Cached address for the {ipAddress} placeholder. Once it is non-empty, RefreshIpAddress
    /// returns without looking again, so the value lives as long as the instance.
    /// </summary>
    private string IpAddress;
    /// <summary>
    /// RefreshIpAddress stores this value before its lookup starts, so it remains when the lookup
    /// times out; the download callback also restores it when reading the result throws.
    /// </summary>
    private const string DefaultIpAddress = "127.0.0.1";
    /// <summary>
    /// Starting font size for the diagonal middle watermark. GetMaxFontSizeInRect grows it one
    /// point at a time from here, so a text that does not fit even at this size is still drawn at
    /// 8.
    /// </summary>
    private const int InitialFontSize = 8;
    private const int VERTICAL_MARGIN = 40;  // vertical margin of middle watermark
    private const int HORIZONTAL_MARGIN = 40; // horizontal margin of middle watermark
    private const int DEFAULT_TOP_BOTTOM_WM_FONT_SIZE = 12; // fint size of top/bottom watermark when not given
    private const int DEFAULT_HORIZONTAL_WM_FONT_SIZE = 100; // fint size of c
    /// <summary>
    /// Gap between stacked middle-watermark lines as a fraction of a line's height: a 20-point-high
    /// line is followed by an 8-point gap, and no gap follows the last line.
    /// </summary>
    private const double MULTILINE_RELATIVE_LINE_SPACING = 0.4f; // line spacing of mulitline middle watermark
    /// <summary>
    /// CreateMiddle uses these two bounds on the configured font size to choose how many cells tile
    /// the page: 1 to 12 gives the densest grid, and anything above 25 gives a single cell.
    /// </summary>
    private const int SMALL_FONT_THRESHOLD = 12;
    private const int LARGE_FONT_THRESHOLD = 25;

    #endregion

    /// <summary>
    /// Set by webClient_DownloadStringCompleted so RefreshIpAddress can stop waiting; being
    /// auto-reset, each Set releases one wait and then returns to unsignalled.
    /// </summary>
    private AutoResetEvent DownloadStringCompletedEvent = new AutoResetEvent(false);

    /// <summary>
    /// Copies nBytes bytes from unmanaged memory into a new managed array, one byte at a time. The
    /// caller must guarantee the pointer is readable for that many bytes, because nothing here
    /// checks it.
    /// </summary>
    unsafe internal Byte[] unsafeBytesToArray(Byte* bytes, int nBytes)
    {
      Byte[] ret = new Byte[nBytes];
      for (int i = 0; i < nBytes; ++i)
      {
        ret[i] = bytes[i];
      }
      return ret;
    }

    /// <summary>
    /// Runs a full collection, waits for finalizers, then collects again so that objects released
    /// by those finalizers are reclaimed in the same call.
    /// </summary>
    public void ForceMemoryCleanup()
    {
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
    }

    public Byte[] OfflineSeal(Byte[] encryptedBytes, String stub, String license)
    {
      return encryptedBytes;
    }

    /// <summary>
    /// Returns the stamped and encrypted PDF bytes, or null when the saved buffer holds no non-zero
    /// byte. Exceptions from watermark drawing are logged and swallowed, so a document with
    /// permissions only is still produced; any other failure is logged and rethrown.
    /// </summary>
    public Byte[] AddWatermarkAndPermissions([In] Byte[] pdfOrig, String watermarkText, bool horizontalWatermark, 
      String topWM_Position, String topWM_Org, String topWM_FontSize, String topWM_Color, String topWM_Opacity, String topWM_VerticalOffset, 
      String topWM_Line1, String topWM_Line2, String topWM_Line3, String topWM_Line4, 
      String btmWM_Position, String btmWM_Org, String btmWM_FontSize, String btmWM_Color, String btmWM_Opacity, String btmWM_VerticalOffset,
      String btmWM_Line1, String btmWM_Line2, String btmWM_Line3, String btmWM_Line4,
      String midWM_Position, String midWM_Org, String midWM_FontSize, String midWM_Color, String midWM_Opacity, String midWM_VerticalOffset,
      String midWM_Line1, String midWM_Line2,
      int permissions, String viewingAddress, String docUrl)
    {
      Logger.Log.Debug("Entered function - watermarkText '{0}'", watermarkText);
      Logger.Log.Debug("midWM_Opacity='{0}'", midWM_Opacity);
      try
      {
        // If the watermarkText is empty we can skip the pdf document creation and using iTextSharp to add the permissions should suffice 
        if (string.IsNullOrEmpty(watermarkText))
        {
          try
          {
            // The result comes straight from the iTextSharp pass. If that pass throws, the empty
            // catch lets control fall through to the Docotic path below, which still applies the
            // permissions and, with empty text, skips watermark drawing.
            return ITextAddWatermarkAndPermissions(pdfOrig, permissions, viewingAddress, docUrl);
          }
          catch (System.Exception) // If failed, continue with the flow, using the slower but more robust Docotic
          { }
        }

        // Receives only the settings of enabled positions; fields of disabled positions stay
        // unset. GetWatermarkConfigs later rechecks the same position keywords to decide which
        // entries to build.
        WatermarkConfigFlat wmConfFlat = new WatermarkConfigFlat();

        bool hasTopWatermark = HasTopWatermark(topWM_Position, midWM_Position, btmWM_Position);
        bool hasMiddleWatermark = HasMiddleWatermark(topWM_Position, midWM_Position, btmWM_Position);
        bool hasBottomWatermark = HasBottomWatermark(topWM_Position, midWM_Position, btmWM_Position);
        Logger.Log.Debug("Watermarklocation, top:{0}, middle:{1}, bottom:{2}", hasTopWatermark, hasMiddleWatermark,hasBottomWatermark);

        // With no position enabled, a single middle watermark of the plain watermark text is
        // configured in black at 0.1 opacity, and horizontalWatermark chooses between the diagonal
        // and horizontal layouts. Its font size stays unset, so parsing later yields 0 for it.
        if (!hasTopWatermark && !hasMiddleWatermark && !hasBottomWatermark)
        {
          wmConfFlat.midWM_Position = "MIDDLE";
          wmConfFlat.IsHorizontal = horizontalWatermark;
          wmConfFlat.midWM_Line1 = watermarkText;
          wmConfFlat.midWM_Line2 = null;
          wmConfFlat.midWM_Opacity = "0.1";
          wmConfFlat.midWM_Color = "Black";          
        }
        else
        {          
          // Builds the value for the {datetime} placeholder: local time in a fixed US-English
          // format followed by the UTC offset. An offset of +5:30 appends ' UTC +05:30', and a
          // zero offset appends just ' UTC'.
          DateTime dateTimeLocal = DateTime.Now;
          DateTime dateTimeUtc = dateTimeLocal.ToUniversalTime();
          string dateFormatted = dateTimeLocal.ToString("MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
          TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(dateTimeUtc);
          int hoursOffset = offset.Hours;
          int minsOffset = offset.Minutes;
          string signOffset = offset > TimeSpan.Zero ? "+" : string.Empty;
          string additionalString = offset == TimeSpan.Zero ? string.Empty : " " + signOffset + string.Format("{0:D2}:{1:D2}", hoursOffset, minsOffset);
          string currentDateTimeFormatted = dateFormatted + " UTC" + additionalString;
          // Configured positions are always drawn in the diagonal layout; horizontalWatermark only
          // takes effect in the default branch above.
          wmConfFlat.IsHorizontal = false;

          if (hasTopWatermark)
          {
            bool isWMLine1Empty = string.IsNullOrEmpty(topWM_Line1);
            bool isWMLine2Empty = string.IsNullOrEmpty(topWM_Line2);
            bool isWMLine3Empty = string.IsNullOrEmpty(topWM_Line3);
            bool isWMLine4Empty = string.IsNullOrEmpty(topWM_Line4);

            wmConfFlat.topWM_Position = topWM_Position;
            wmConfFlat.topWM_Org = topWM_Org;
            wmConfFlat.topWM_FontSize = topWM_FontSize;
            wmConfFlat.topWM_Color = topWM_Color;
            wmConfFlat.topWM_Opacity = topWM_Opacity;
            wmConfFlat.topWM_VerticalOffset = topWM_VerticalOffset;

            wmConfFlat.topWM_Line1 = topWM_Line1;
            // Trailing empty lines become null, while an empty line followed by text stays an
            // empty string: lines 'A', '', 'C', '' give 'A', '', 'C', null. GetWatermarkConfig
            // stops at the first null, so inner blank lines are kept and trailing ones are
            // dropped.
            wmConfFlat.topWM_Line2 = (isWMLine2Empty && isWMLine3Empty && isWMLine4Empty) ? null : topWM_Line2;
            wmConfFlat.topWM_Line3 = (isWMLine3Empty && isWMLine4Empty) ? null : topWM_Line3;
            wmConfFlat.topWM_Line4 = (isWMLine4Empty) ? null : topWM_Line4;

            // Placeholders are expanded only in non-empty lines, and watermarkText fills both the
            // {UserEmail} and {UserName} placeholders.
            if (!isWMLine1Empty) wmConfFlat.topWM_Line1 = ReplaceSymbols(wmConfFlat.topWM_Line1, currentDateTimeFormatted, watermarkText, watermarkText);
            if (!isWMLine2Empty) wmConfFlat.topWM_Line2 = ReplaceSymbols(wmConfFlat.topWM_Line2, currentDateTimeFormatted, watermarkText, watermarkText);
            if (!isWMLine3Empty) wmConfFlat.topWM_Line3 = ReplaceSymbols(wmConfFlat.topWM_Line3, currentDateTimeFormatted, watermarkText, watermarkText);
            if (!isWMLine4Empty) wmConfFlat.topWM_Line4 = ReplaceSymbols(wmConfFlat.topWM_Line4, currentDateTimeFormatted, watermarkText, watermarkText);

            Logger.Log.Debug("Added top watermark");
          }

          if (hasMiddleWatermark)
          {
            bool isWMLine1Empty = string.IsNullOrEmpty(midWM_Line1);
            bool isWMLine2Empty = string.IsNullOrEmpty(midWM_Line2);

            // Middle settings are copied as given; only the two text lines are normalised below.
            wmConfFlat.midWM_Position = midWM_Position;
            wmConfFlat.midWM_Org = midWM_Org;
            wmConfFlat.midWM_FontSize = midWM_FontSize;
            wmConfFlat.midWM_Color = midWM_Color;
            wmConfFlat.midWM_Opacity = midWM_Opacity;
            wmConfFlat.midWM_VerticalOffset = midWM_VerticalOffset;
            wmConfFlat.midWM_Line1 = midWM_Line1;                        
            wmConfFlat.midWM_Line2 = isWMLine2Empty ? null : midWM_Line2;

            // When both middle lines are empty, the watermark text itself becomes the single line,
            // without placeholder expansion.
            if (isWMLine1Empty && isWMLine2Empty)
            {
              wmConfFlat.midWM_Line1 = watermarkText;
              wmConfFlat.midWM_Line2 = null;
            }
            else
            {
              wmConfFlat.midWM_Line1 = midWM_Line1;
              wmConfFlat.midWM_Line2 = isWMLine2Empty ? null : midWM_Line2;
              if (!isWMLine1Empty) wmConfFlat.midWM_Line1 = ReplaceSymbols(wmConfFlat.midWM_Line1, currentDateTimeFormatted, watermarkText, watermarkText);
              if (!isWMLine2Empty) wmConfFlat.midWM_Line2 = ReplaceSymbols(wmConfFlat.midWM_Line2, currentDateTimeFormatted, watermarkText, watermarkText);
            }

            Logger.Log.Debug("Added middle watermark");
            Logger.Log.Debug("wmConfFlat.midWM_Opacity={0}", wmConfFlat.midWM_Opacity);
          }

          if (hasBottomWatermark)
          {
            bool isWMLine1Empty = string.IsNullOrEmpty(btmWM_Line1);
            bool isWMLine2Empty = string.IsNullOrEmpty(btmWM_Line2);
            bool isWMLine3Empty = string.IsNullOrEmpty(btmWM_Line3);
            bool isWMLine4Empty = string.IsNullOrEmpty(btmWM_Line4);

            wmConfFlat.btmWM_Position = btmWM_Position;
            wmConfFlat.btmWM_Org = btmWM_Org;
            wmConfFlat.btmWM_FontSize = btmWM_FontSize;
            wmConfFlat.btmWM_Color = btmWM_Color;
            wmConfFlat.btmWM_Opacity = btmWM_Opacity;
            wmConfFlat.btmWM_VerticalOffset = btmWM_VerticalOffset;
            wmConfFlat.btmWM_Line1 = btmWM_Line1;
            // Bottom lines follow the same trailing-null rule as the top ones, so a null here ends
            // the list of rows that CreateTopBottom stacks toward the bottom margin.
            wmConfFlat.btmWM_Line2 = (isWMLine2Empty && isWMLine3Empty && isWMLine4Empty) ? null : btmWM_Line2;
            wmConfFlat.btmWM_Line3 = (isWMLine3Empty && isWMLine4Empty) ? null : btmWM_Line3;
            wmConfFlat.btmWM_Line4 = (isWMLine4Empty) ? null : btmWM_Line4;

            if (!isWMLine1Empty) wmConfFlat.btmWM_Line1 = ReplaceSymbols(wmConfFlat.btmWM_Line1, currentDateTimeFormatted, watermarkText, watermarkText);
            if (!isWMLine2Empty) wmConfFlat.btmWM_Line2 = ReplaceSymbols(wmConfFlat.btmWM_Line2, currentDateTimeFormatted, watermarkText, watermarkText);
            if (!isWMLine3Empty) wmConfFlat.btmWM_Line3 = ReplaceSymbols(wmConfFlat.btmWM_Line3, currentDateTimeFormatted, watermarkText, watermarkText);
            if (!isWMLine4Empty) wmConfFlat.btmWM_Line4 = ReplaceSymbols(wmConfFlat.btmWM_Line4, currentDateTimeFormatted, watermarkText, watermarkText);

            Logger.Log.Debug("Added bottom watermark");
          }  
        }

        Logger.Log.Debug("Adding license data..");
        // License data is registered with Docotic before the first PdfDocument is created in this
        // call.
        BitMiracle.Docotic.LicenseManager.AddLicenseData("YOUR-DOCOTIC-LICENSE-KEY");

        Logger.Log.Debug("Creating pdf document..");
        // The input stream stays open until after Save, because the document is read from it. Both
        // streams are closed only after the output has been copied.
        MemoryStream ms = new MemoryStream(pdfOrig);
        PdfDocument document = new PdfDocument(ms);

        Logger.Log.Debug("Adding permissions to document");
        // Permissions and encryption are set before watermarking, and both are applied when the
        // document is saved below.
        AddPermissions(document, permissions);

        // Watermarks are drawn only when watermarkText is non-empty, even if positions and lines
        // were configured; with empty text the document gets permissions only.
        if (!string.IsNullOrEmpty(watermarkText))
        {
          try
          {
            Logger.Log.Debug("Adding watermark, getting configs..");
            Dictionary<WMPosition, WatermarkConfig> wmConfigs = GetWatermarkConfigs(wmConfFlat);
            Logger.Log.Debug("Adding watermark to documents - total page count {0}", document.PageCount);
            for (int i = 0; i < document.PageCount; i++)
            {
              Logger.Log.Debug("Adding watermark to document {0}", i);
              PdfPage page = document.Pages[i];
              Logger.Log.Debug("Adding watermark to PdfPage {0}", page.ToString());
              // Each page's drawing area starts at the origin with the crop box's width and
              // height; the page rotation is not applied to it here.
              PdfRectangle pRect = new PdfRectangle(0, 0, page.CropBox.Width, page.CropBox.Height);
              Logger.Log.Debug("Adding watermark to PdfRectangle {0}", pRect.ToString());
              AddWatermark(document, page, pRect, wmConfigs);
            }
          }
          catch (Exception e)
          {
            // A failure on any page leaves the earlier pages watermarked and the later ones not,
            // and the save below still proceeds.
            Logger.Log.Error("Exception thrown while adding watermark. msg={0}; trace={1}; type={2}", e.Message, e.StackTrace, e.GetType().ToString());
          }
        }

        MemoryStream output = new MemoryStream();
        Logger.Log.Debug("Saving memory stream to document");
        document.Save(output);
        Byte[] buff = output.GetBuffer();

        Logger.Log.Debug("Looking for last index of non-zero character at buffer");
        // GetBuffer returns the whole backing array, including unused capacity filled with zeros,
        // so the trailing zero bytes are located here. The copy below keeps the first `last + 1`
        // bytes of the buffer, up to and including the last non-zero byte.
        int last = Array.FindLastIndex(buff, IsNotZero);
        Byte[] result;
        // A value of -1 means every byte in the buffer is zero, including a zero-length buffer. In
        // that case the method returns null rather than an empty array.
        if (last == -1)
        {
          Logger.Log.Debug("FindLastIndex was not found.");
          result = null;
        }
        else
        {
          result = new Byte[last + 1];
          Array.Copy(buff, result, last + 1);
          Logger.Log.Debug("Copying result array size={0}", last + 1);
        }

        Logger.Log.Debug("Disposing of document, cleaning up streams..");
        document.Dispose();
        ms.Close(); ms = null;
        output.Close(); output = null; buff = null;

        return result;
      }      
      catch (Exception exc)
      {
        Logger.Log.Error("Function failed, exception thrown: msg={0}; trace={1}", exc.Message, exc.StackTrace);
        throw; // to not swallow exception message and rethrow
      }
    }  

    /// <summary>
    /// Permissions-only path: re-saves the PDF through an iTextSharp stamper with encryption and
    /// copies the written bytes up to the last non-zero one. viewingAddress and docUrl are only
    /// logged here.
    /// </summary>
    private byte[] ITextAddWatermarkAndPermissions(byte[] pdfOrig, int permissions, string viewingAddress, string docUrl)
    {
      Logger.Log.Debug("Entered function - docUrl={0} , viewingAddress={1}", docUrl, viewingAddress);
      PdfReader reader = new PdfReader(pdfOrig);
      MemoryStream output = new MemoryStream();
      PdfStamper stamper = new PdfStamper(reader, output);

      ITextAddPermissions(stamper, permissions);

      //
      // We need to explicitely close the streams otherwise the encdoing will break at a 
      // later phase
      //
      stamper.Close(); stamper = null;
      reader.Close();

      Byte[] buff = output.GetBuffer();
      int last = Array.FindLastIndex(buff, IsNotZero);
      // If the output is all zeros, last is -1 and the result is empty.
      Byte[] result = new Byte[last + 1];
      Array.Copy(buff, result, last + 1);
      output.Close(); output = null; buff = null;

      // Forces a collection after each permissions-only pass, once the stamper, reader and buffers
      // have been released.
      ForceMemoryCleanup();

      return result;
    }

    internal void ITextAddPermissions(PdfStamper stamper, int permissions)
    {
      // Encrypts with null user and owner passwords, and the permissions value is passed to iText
      // unchanged; the true flag selects iText's 128-bit strength.
      stamper.SetEncryption(true, null, null, permissions);
    }

    /// <summary>
    /// Writes two centred lines of 5-point Helvetica at 0.3 fill opacity on the over-content of
    /// page 1 only. The first line sits 8 points below the top of the rotation-adjusted crop box
    /// and the second 8 points lower. iText measures from the bottom-left, hence the Bottom +
    /// Height - margin arithmetic; xShift is 0 and moves neither line.
    /// </summary>
    internal void ITextAddHeading(PdfReader reader, PdfStamper stamper, string viewingAddress, string docUrl)
    {
      PdfContentByte canvas = stamper.GetOverContent(1);
      
      Rectangle cropRect = ITextGetCropBoxWithRotation(reader, 1);
      
      const float VERTICAL_MARGIN = 8.0f;
      const float BETWEEN_LINES_MARGIN = 8.0f;
      const float FONT_SIZE = 5.0f;
      const float OPACITY = 0.3f;
      float xShift = 0;
      
      BaseFont font = BaseFont.CreateFont("Helvetica", "Cp1252", true);
      
      canvas.SetFontAndSize(font, FONT_SIZE);

      PdfGState stateA = new PdfGState();              
      stateA.FillOpacity = OPACITY;
      canvas.SetGState(stateA);      
      canvas.BeginText();
      var upperString = "Document protected by DalmeDex. You are viewing this document as " + viewingAddress + ".";
      var lowerString = "You can request additional permissions at: " + docUrl;                        
      canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, upperString, xShift + cropRect.Left + (float)(cropRect.Width / 2f), cropRect.Bottom + (float)(cropRect.Height - VERTICAL_MARGIN + xShift), 0);
      canvas.ShowTextAligned(PdfContentByte.ALIGN_CENTER, lowerString, xShift + cropRect.Left + (float)(cropRect.Width / 2f), cropRect.Bottom + (float)(cropRect.Height - VERTICAL_MARGIN - BETWEEN_LINES_MARGIN + xShift), 0);
      canvas.EndText();
    }

    internal Rectangle ITextGetCropBoxWithRotation(PdfReader reader, int pageIndex)
    {
      // Retrieve page rectangle (in plain view)
      Rectangle cropRect = reader.GetCropBox(pageIndex);
      
      // After a rotation (90,180,270), the height and widht will switch
      // so we need to calc the new rectangle
      int rotation = reader.GetPageRotation(pageIndex);
      // One Rotate per quarter turn: a rotation of 270 rotates the rectangle three times, and 0 or
      // a negative value leaves it unchanged.
      for (; rotation > 0; rotation -= 90)
      {
        cropRect = cropRect.Rotate();
      }
      return cropRect;
    }
    #region Parsing Utils


    /// <summary>
    /// Parse the font size
    /// Return 0 if fails
    /// </summary>
    internal int ParseFontSize(String fontSizeStr)
    {
      // Any non-integer, empty or null string yields 0, which callers read as "not given":
      // AddWatermark then uses 12 for top and bottom rows, and CreateMiddle picks its mid-sized
      // grid.
      int retVal;
      if (!int.TryParse(fontSizeStr, out retVal))
      {
        Logger.Log.Debug("Parse failed '{0}'", fontSizeStr);
        return 0;
      }
      return retVal;
    }

    /// <summary>
    /// Parse the opacity value
    /// Return 0.1 if fails
    /// </summary>
    internal float ParseOpacity(String opacityStr)
    {
      // Parsed with US-English rules, so '0.25' means a quarter regardless of the server culture.
      // Parse failures and values outside 0 to 1 both fall back to 0.1.
      float retVal;
      if (!float.TryParse(opacityStr, NumberStyles.Float, new CultureInfo("en-US"), out retVal))
      {
        Logger.Log.Debug("Parse failed '{0}'", opacityStr);
        return (float)0.1;
      }
      if (retVal < 0 || retVal > 1)
      {
        Logger.Log.Debug("Opacity out of range, using default 0.1, opacityStr='{0}'", opacityStr);
        return (float)0.1;
      }
      return retVal;
    }

    /// <summary>
    /// Parse the vertical offset
    /// Return 0 if fails
    /// </summary>
    internal int ParseVerticalOffset(String verticalOffsetStr)
    {
      int retVal;
      if (!int.TryParse(verticalOffsetStr, out retVal))
      {
        Logger.Log.Debug("Parse failed '{0}'", verticalOffsetStr);
        return 0;
      }
      return retVal;
    }
  
    #endregion

    /// <summary>
    /// Font size, colour, opacity and offset are parsed with the fallbacks above. Lines are
    /// appended in order until the first null one; after that isError stays true and no later line
    /// is added. So lines 'A', null, 'C' give only 'A', and a null first line gives an empty list,
    /// which CreateMiddle skips.
    /// </summary>
    internal WatermarkConfig GetWatermarkConfig(String wmOrg, String wmFontSize, String wmColor, String wmOpacity, String wmVerticalOffset, String wmLine1, String wmLine2, String wmLine3, String wmLine4, bool isHorizontal)
    {
      WatermarkConfig conf = new WatermarkConfig();
      conf.organization = wmOrg;
      conf.fontSize = ParseFontSize(wmFontSize);
      conf.color = GetColorFromColorName(wmColor);
      conf.opacity = (float)ParseOpacity(wmOpacity);
      conf.verticalOffset = ParseVerticalOffset(wmVerticalOffset);
      conf.isHorizontal = isHorizontal;
      ArrayList contentList = new ArrayList();      

      bool isError = false;
      if (!isError && wmLine1 != null)
      {
        contentList.Add(new WatermarkContent { lineOrder = 1, content = wmLine1 });
      }
      else
      {
        isError = true;
      }
      if (!isError && wmLine2 != null)
      {
        contentList.Add(new WatermarkContent { lineOrder = 2, content = wmLine2 });
      }
      else
      {
        isError = true;
      }

      if (!isError && wmLine3 != null)
      {
        contentList.Add(new WatermarkContent { lineOrder = 3, content = wmLine3 });
      }
      else
      {
        isError = true;
      }

      if (!isError && wmLine4 != null)
      {
        contentList.Add(new WatermarkContent { lineOrder = 4, content = wmLine4 });
      }
      else
      {
        isError = true;
      }

      conf.contentList = contentList;
      return conf;
    }
    /// <summary>
    /// Each position is enabled only by its own keyword (TOP, MIDDLE or BOTTOM), compared without
    /// regard to case; null or empty positions are disabled.
    /// </summary>
    internal bool HasTopWatermark(String topWM_Position, String midWM_Position, String btmWM_Position)
    {
      return !string.IsNullOrEmpty(topWM_Position) && topWM_Position.ToUpper().Equals("TOP", StringComparison.InvariantCultureIgnoreCase);
    }
    internal bool HasMiddleWatermark(String topWM_Position, String midWM_Position, String btmWM_Position)
    {
      return !string.IsNullOrEmpty(midWM_Position) && midWM_Position.ToUpper().Equals("MIDDLE", StringComparison.InvariantCultureIgnoreCase);
    }
    internal bool HasBottomWatermark(String topWM_Position, String midWM_Position, String btmWM_Position)
    {
      return !string.IsNullOrEmpty(btmWM_Position) && btmWM_Position.ToUpper().Equals("BOTTOM", StringComparison.InvariantCultureIgnoreCase);
    }

    internal Dictionary<WMPosition, WatermarkConfig> GetWatermarkConfigs(WatermarkConfigFlat wmConfFlat)
    {

      Dictionary<WMPosition, WatermarkConfig> confs = new Dictionary<WMPosition, WatermarkConfig>();
      if (HasTopWatermark(wmConfFlat.topWM_Position, wmConfFlat.midWM_Position, wmConfFlat.btmWM_Position))
        confs.Add(WMPosition.TOP, GetWatermarkConfig(wmConfFlat.topWM_Org, wmConfFlat.topWM_FontSize, wmConfFlat.topWM_Color, wmConfFlat.topWM_Opacity, wmConfFlat.topWM_VerticalOffset,
          wmConfFlat.topWM_Line1, wmConfFlat.topWM_Line2, wmConfFlat.topWM_Line3, wmConfFlat.topWM_Line4, wmConfFlat.IsHorizontal));
      if (HasMiddleWatermark(wmConfFlat.topWM_Position, wmConfFlat.midWM_Position, wmConfFlat.btmWM_Position))
        confs.Add(WMPosition.MIDDLE, GetWatermarkConfig(wmConfFlat.midWM_Org, wmConfFlat.midWM_FontSize, wmConfFlat.midWM_Color, wmConfFlat.midWM_Opacity, wmConfFlat.midWM_VerticalOffset,
          wmConfFlat.midWM_Line1, wmConfFlat.midWM_Line2, null, null, wmConfFlat.IsHorizontal));
      if (HasBottomWatermark(wmConfFlat.topWM_Position, wmConfFlat.midWM_Position, wmConfFlat.btmWM_Position))
        confs.Add(WMPosition.BOTTOM, GetWatermarkConfig(wmConfFlat.btmWM_Org, wmConfFlat.btmWM_FontSize, wmConfFlat.btmWM_Color, wmConfFlat.btmWM_Opacity, wmConfFlat.btmWM_VerticalOffset,
          wmConfFlat.btmWM_Line1, wmConfFlat.btmWM_Line2, wmConfFlat.btmWM_Line3, wmConfFlat.btmWM_Line4, wmConfFlat.IsHorizontal));

      return confs;
    }

    /// <summary>
    /// Maps a colour keyword, compared after upper-casing, to a System.Drawing colour; any other
    /// name, including an empty one, gives Gray. colorName must not be null, because ToUpper is
    /// called on it directly. For example, 'dark_gray' maps to DarkGray.
    /// </summary>
    internal Color GetColorFromColorName(string colorName)
    {      
      switch (colorName.ToUpper())
      {
        case "WHITE": return Color.White;
        case "LIGHT_GRAY": return Color.LightGray;
        case "GRAY": return Color.Gray;
        case "DARK_GRAY": return Color.DarkGray;
        case "BLACK": return Color.Black;
        case "RED": return Color.Red;
        case "PINK": return Color.Pink;
        case "ORANGE": return Color.Orange;
        case "YELLOW": return Color.Yellow;
        case "GREEN": return Color.Green;
        case "MAGENTA": return Color.Magenta;
        case "CYAN": return Color.Cyan;
        case "BLUE": return Color.Blue;
        default: return Color.Gray;
      }
    }
    /// <summary>
    /// Predicate for Array.FindLastIndex when trimming the zero padding from MemoryStream buffers.
    /// </summary>
    internal bool IsNotZero(Byte b)
    {
      return b != 0;
    }

    /// <summary>
    /// Sets a fresh random GUID as the owner password on each call, selects RC4 128-bit encryption,
    /// then maps the permission bit mask onto Docotic's flags. The bit values follow the PDF
    /// permission flags: 4 print, 8 modify, 16 copy, 32 annotate, 256 fill forms, 512 extract, 1024
    /// assemble, 2048 high-quality print.
    /// </summary>
    internal void AddPermissions(PdfDocument document, int permissions)
    {
      document.OwnerPassword = Guid.NewGuid().ToString(); //random password
      document.Encryption = PdfEncryptionAlgorithm.RC4V128;      
      
      document.Permissions.ExtractContents = (permissions & 512) != 0; // content copying and extraction
      document.Permissions.ModifyAnnotations = (permissions & 32) != 0; // adding and modifying annotations
      document.Permissions.AssembleDocument = (permissions & 1024) != 0; // document assembly (inserting, deleting and rotating pages, etc.)      
      document.Permissions.CopyContents = (permissions & 16) != 0; // content copying                                                                   
      document.Permissions.FillFormFields = (permissions & 256) != 0; // filling in form fields      
      // 2052 is 2048 plus 4, so this flag is set when either the high-quality bit or the plain
      // print bit is present; a mask of 4 alone therefore turns on both printing flags.
      document.Permissions.PrintFaithfulCopy = (permissions & 2052) != 0; // Printing good copy      
      document.Permissions.ModifyContents = (permissions & 8) != 0; // content editing 
      document.Permissions.PrintDocument = (permissions & 4) != 0; // printing
    }

    /// <summary>
    /// after a rotation (90,180,270), the height and widht will switch, so we need to calc the new rectangle
    /// </summary>
    internal PdfRectangle GetCropBoxWithRotation(PdfPage page, out double rotAngle, out double transX, out double transY)
    {
      // Returns the crop box size at the origin, with width and height swapped for quarter turns,
      // and reports an angle and a translation through the out parameters. At 90 degrees transX is
      // minus the page height, at 270 it is plus the page height, and at 180 both translations are
      // negative page width and height. Any other rotation value is treated as unrotated.
      rotAngle = 0d;
      transX = 0d;
      transY = 0d;
      var pRect = page.CropBox;
      switch (page.Rotation)
      {
        case PdfRotation.Rotate90:
          rotAngle = 90d;
          transX = -page.Height;
          transY = 0;
          return new PdfRectangle(0, 0, pRect.Height, pRect.Width);

        case PdfRotation.Rotate270:
          rotAngle = 270d;
          transX = page.Height;
          transY = 0;
          return new PdfRectangle(0, 0, pRect.Height, pRect.Width);

        case PdfRotation.Rotate180:
          rotAngle = 180d;
          transX = -page.Width;
          transY = -page.Height;
          return new PdfRectangle(0, 0, pRect.Width, pRect.Height);

        case PdfRotation.Rotate0:
        default:
          rotAngle = 0d;
          transX = 0;
          transY = 0;
          return new PdfRectangle(0, 0, pRect.Width, pRect.Height);
      }
    }

    /// <summary>
    /// Draws two lines of black text at opacity 30, each in a rectangle one font size tall and as
    /// wide as rect, offset 8 and 16 points from rect.Y and centred by DrawTextOnPage. The given
    /// font and size are set on the canvas first, so measuring and drawing both use them.
    /// </summary>
    internal void AddHeading(PdfPage page, PdfRectangle rect, String viewingAddress, String docUrl, PdfFont font, double fontSize)
    {
      PdfCanvas canvas = page.Canvas;
      canvas.Font = font;
      canvas.FontSize = fontSize;

      const double VERTICAL_MARGIN = 8.0;
      const double BETWEEN_LINES_MARGIN = 8.0;      

      string upperString = "Document protected by DalmeDex. You are viewing this document as " + viewingAddress + ".";
      string lowerString = "You can request additional permissions at: " + docUrl;
      Color color = Color.Black;
      PdfColor pdfColor = new PdfRgbColor(color.R,color.G,color.B);

      int opacity = 30;
      
      this.DrawTextOnPage(page, upperString, pdfColor, opacity, canvas.FontSize, new PdfRectangle(rect.X, rect.Y + VERTICAL_MARGIN, rect.Width, canvas.FontSize), false, PdfVerticalAlign.Middle);
      this.DrawTextOnPage(page, lowerString, pdfColor, opacity, canvas.FontSize, new PdfRectangle(rect.X, rect.Y + VERTICAL_MARGIN + BETWEEN_LINES_MARGIN, rect.Width, canvas.FontSize), false, PdfVerticalAlign.Middle);      
    }
            
    internal void DrawTextOnPage(PdfPage page, String text, PdfColor color, int opacity, double initialFontSize, PdfRectangle pdfRect, bool diag, PdfVerticalAlign pdfVerticalAlign)
    {
      // Wraps the single text in a one-element list and draws it through the list overload.
      DrawTextOnPage(page, new List<String>() { text }, color, opacity, initialFontSize, pdfRect, pdfVerticalAlign);
    }

    internal void DrawTextOnPage(PdfPage page, List<String> texts, PdfColor color, int opacity, double initialFontSize, PdfRectangle pdfRect, PdfVerticalAlign pdfVerticalAlign)
    {
      // Sets colour, opacity on a 0 to 100 scale (callers multiply 0..1 config values by 100) and
      // font size on the shared page canvas, then draws only the first text of the list, centred
      // horizontally in pdfRect. These canvas settings stay in place for later drawing on the same
      // page.
      PdfCanvas canvas = page.Canvas;
      canvas.Brush.Color = color;

      try
      {
        canvas.Brush.Opacity = opacity;
      }
      catch (Exception e)
      {
        Logger.Log.Error("canvas.Brush.Opacity, exception thrown. Continuing with fully transparent. Details: msg={0}; trace={1}, type={2}", e.Message, e.StackTrace, e.GetType().ToString());
        // If the canvas rejects the opacity value, the text is drawn fully transparent, and so
        // invisible, instead of failing the page.
        canvas.Brush.Opacity = 0;
      }
      
      canvas.FontSize = initialFontSize;
      MyDrawStringOnCanvas(page, texts[0], pdfRect, PdfTextAlign.Center, pdfVerticalAlign);      
    }

    // when diagonal - drawing all strings in the array one in continuous string
    internal void DrawDiagTextOnPage(PdfPage page, List<String> texts, List<PdfRectangle> listRects, double sumHeight, PdfColor color, int opacity, double initialFontSize, PdfRectangle pdfRect, PdfVerticalAlign pdfVerticalAlign)
    {
      // Draws the lines rotated about the centre of pdfRect along its diagonal, stacked from half
      // the total height before the centre, so the block is centred on it.
      PdfCanvas canvas = page.Canvas;
      int len = texts.Count;
      
      // listRects must hold one measured rectangle per text; if the counts differ, nothing is
      // drawn.
      if (listRects.Count != len) return;
      canvas.Brush.Color = color;

      try
      {
        canvas.Brush.Opacity = opacity;
      }
      catch (Exception e)
      {
        Logger.Log.Error("canvas.Brush.Opacity, exception thrown. Continuing with fully transparent. Details: msg={0}; trace={1}, type={2}", e.Message, e.StackTrace, e.GetType().ToString());
        canvas.Brush.Opacity = 0;
      }
      canvas.FontSize = initialFontSize;

      // The ratio is height over width, or width over height for quarter-turned pages, and its
      // arctangent is the diagonal's angle: a 400 by 600 cell gives atan(1.5), about 56.3 degrees.
      // The integer value of the page rotation times 90 is then added.
      double sin;
      if (page.Rotation == PdfRotation.Rotate90 || page.Rotation == PdfRotation.Rotate270)
      {
        sin = pdfRect.Width / pdfRect.Height;
      }
      else
      {
        sin = pdfRect.Height / pdfRect.Width;
      }     
      double angle = Math.Atan(sin) * 180 / Math.PI + (int)page.Rotation * 90; // calc the angle and take in acount the page roattion
      // Moving the origin to the cell centre before rotating centres each line on that point,
      // because each line's rectangle starts at minus half its width.
      canvas.TranslateTransform(pdfRect.X + pdfRect.Width / 2, pdfRect.Y + pdfRect.Height / 2);
      canvas.RotateTransform(angle);
      
      double yStart = - sumHeight / 2;
      for (int i = 0; i < len; i++)
      {
        
        double height = listRects[i].Height;
        double width = listRects[i].Width;
        double xStart = - width / 2;
        
        MyDrawStringOnCanvas(page, texts[i], new PdfRectangle(xStart, yStart, width , height), PdfTextAlign.Center, pdfVerticalAlign);

        // Advances past the line and, except after the last one, the 0.4-height gap, matching the
        // stacking in MeasureTexts so that sumHeight covers exactly these steps. Two 20-point
        // lines start at -24 and 4.
        if (len > 1 && i < len -1) yStart += height*MULTILINE_RELATIVE_LINE_SPACING;
        yStart += height;  
      }
           
      // The transforms are undone in reverse order, so the next cell drawn on the same canvas
      // starts from the untransformed origin.
      canvas.RotateTransform(-angle);
      canvas.TranslateTransform(-(pdfRect.X + pdfRect.Width / 2), -(pdfRect.Y + pdfRect.Height / 2));
    }

    
    /// Draws the string; when the text is wider than the rectangle, the rectangle is widened
    /// equally on both sides so the text stays centered.
    internal void MyDrawStringOnCanvas(PdfPage page, String text, PdfRectangle pdfRect, PdfTextAlign pdfTextAlign, PdfVerticalAlign pdfVerticalAlign)
    {      
      PdfCanvas canvas = page.Canvas;
      double textLen = canvas.GetTextWidth(text);
      double indexToRemove = 0;      
      // Example: a 250-point text in a 200-point rectangle at X 100 overflows by 50, so the
      // rectangle becomes X 75 and width 250. The measurement uses the canvas's current font and
      // size, so both must be set before the call.
      if ( textLen >= pdfRect.Width)
      {
        indexToRemove = textLen - pdfRect.Width;        
      }
      
      PdfRectangle pdfRect2 = new PdfRectangle(pdfRect.X - indexToRemove/2, pdfRect.Y, pdfRect.Width + indexToRemove, pdfRect.Height);
      canvas.DrawString(text, pdfRect2, pdfTextAlign, pdfVerticalAlign);
    }
        
    // we need to calculate fontSize for longest row of watermark, so 
    internal void GetMaxFontSizeInRect(PdfCanvas canvas, PdfRectangle rect, List<String> texts, out double maxFontSize, out List<PdfRectangle> listRects, out double sumHeight)
    {
      // tan holds the angle of rect's diagonal in degrees; its cosine and sine drive the rotation
      // used by the fit test.
      double tan = Math.Atan(rect.Height / rect.Width) * 180 / Math.PI;
      double cos = Math.Cos(tan * Math.PI / 180);
      double sin = Math.Sin(tan * Math.PI / 180);
      double maximumFontSize = canvas.FontSize;
      double maximumFontSizeBound = 500;
      PdfSize innerSize;
      // Grows the canvas font size by one point per pass while every measured line still fits,
      // rotated, inside rect. Starting at 8, if 8 and 9 fit but 10 does not, maxFontSize is 9 and
      // the canvas is left at 10. The loop also stops on zero-width text or once the size passes
      // 500. listRects and sumHeight come from the last measurement, the one that ended the loop.
      while (true)
      {
        innerSize = MeasureTexts(canvas, texts, out listRects);
        if (innerSize.Width == 0 || maximumFontSize > maximumFontSizeBound || !this.CheckDiagFitRects(innerSize, listRects, rect, cos, sin))  
          break;
        maximumFontSize = canvas.FontSize;
        canvas.FontSize = maximumFontSize + 1;
      }
      maxFontSize = maximumFontSize;
      sumHeight = innerSize.Height;

    }
    
    internal PdfSize MeasureTexts(PdfCanvas canvas, List<String> texts, out List<PdfRectangle> listRects)
    {
      listRects = new List<PdfRectangle>();      
      List<PdfRectangle> listSqueezedRects = new List<PdfRectangle>();
      double innerWidthMax = 0;
      double innerHeight = 0;

      double end, w, h;
      int len = texts.Count;
                  
      for (int i = 0; i < len; i++)
      {        
        PdfSize innerSize = canvas.MeasureText(texts[i]);
        w = innerSize.Width;
        h = innerSize.Height;
        
        listSqueezedRects.Add(new PdfRectangle(- w / 2, innerHeight, w, h));
        end = innerHeight + h;
        innerHeight = end;
        innerWidthMax = Math.Max(innerWidthMax, w);
        if (len > 1 && i < len - 1) innerHeight += h*MULTILINE_RELATIVE_LINE_SPACING;
      }

      // Each returned rectangle keeps its line's width, starts at minus half that width and is
      // vertically centred on the origin, so the fit check tests every line as if it were placed
      // at the cell centre.
      for (int i = 0; i < len; i++)
      {
        PdfRectangle squeezedRect = listSqueezedRects[i];
        listRects.Add(new PdfRectangle(squeezedRect.X, -squeezedRect.Height/2, squeezedRect.Width, squeezedRect.Height));
      }
      return new PdfSize(innerWidthMax, innerHeight);
    }

    internal bool CheckDiagFitRects(PdfSize pdfInnerSize, List<PdfRectangle> pdfInnerRects, PdfRectangle pdfRect, double cos, double sin)
    {      
      // True only when every line fits; an empty list passes.
      foreach (PdfRectangle pdfInnerRect in pdfInnerRects)
      {
        if (!CheckDiagFitRect(pdfInnerRect, pdfRect, cos, sin)) return false;
      }      
      return true;
    }

    internal bool CheckDiagFitRect(PdfRectangle pdfInnerRect, PdfRectangle pdfRect, double cos, double sin)
    {      
      // The inner rectangle is placed relative to the centre of pdfRect, rotated about it, and
      // must lie strictly inside: a bounding edge exactly on pdfRect's edge counts as not fitting.
      double cx = pdfRect.X + pdfRect.Width / 2;
      double cy = pdfRect.Y + pdfRect.Height / 2;
      
      double minX, minY, maxX, maxY;
      GetBlockingRectAfterRotateAroundPoint(pdfInnerRect, cx, cy, cos, sin, out minX, out minY, out maxX, out maxY);
      
      return minX > pdfRect.X && minY > pdfRect.Y && maxX < pdfRect.X + pdfRect.Width && maxY < pdfRect.Y + pdfRect.Height;
    }

    private void GetBlockingRectAfterRotateAroundPoint(PdfRectangle pdfInnerRect, double cx, double cy, double cos, double sin, out double min_x, out double min_y, out double max_x, out double max_y)
    {
      // These are the corners of the inner rectangle shifted to absolute coordinates around the
      // centre. After rotation, the minimum and maximum over the four corners give the
      // axis-aligned bounding box.
      double x1 = cx + pdfInnerRect.X;
      double y1 = cy + pdfInnerRect.Y;

      double x2 = cx + pdfInnerRect.X + pdfInnerRect.Width;
      double y2 = cy + pdfInnerRect.Y;

      double x3 = cx + pdfInnerRect.X;
      double y3 = cy + pdfInnerRect.Y + pdfInnerRect.Height;

      double x4 = cx + pdfInnerRect.X + pdfInnerRect.Width;
      double y4 = cy + pdfInnerRect.Y + pdfInnerRect.Height;
      
      double tx1, ty1;
      TransformPoint(x1, y1, cos, sin, cx, cy, out tx1, out ty1);
      
      double tx2, ty2;
      TransformPoint(x2, y2, cos, sin, cx, cy, out tx2, out ty2);
      
      double tx3, ty3;
      TransformPoint(x3, y3, cos, sin, cx, cy, out tx3, out ty3);

      double tx4, ty4;
      TransformPoint(x4, y4, cos, sin, cx, cy, out tx4, out ty4);      

      min_x = Math.Min(tx1, Math.Min(tx2, Math.Min(tx3, tx4)));
      min_y = Math.Min(ty1, Math.Min(ty2, Math.Min(ty3, ty4)));

      max_x = Math.Max(tx1, Math.Max(tx2, Math.Max(tx3, tx4)));
      max_y = Math.Max(ty1, Math.Max(ty2, Math.Max(ty3, ty4)));
    }

    internal void TransformPoint(double px, double py, double cos, double sin, double cx, double cy, out double tx, out double ty)
    {
            
      // Rotates (px, py) about (cx, cy) using the given cosine and sine. With cos 1 and sin 0 the
      // point is unchanged; at 90 degrees (cos 0, sin 1) an offset of (10, 0) becomes (0, -10).
      tx = (px - cx) * cos + (py - cy) * sin + cx;
      ty = -(px - cx) * sin + (py - cy) * cos + cy;
    }

    internal void AddWatermark(PdfDocument document, PdfPage page, PdfRectangle pRect, Dictionary<WMPosition, WatermarkConfig> watermarkConfigs)
    {
      // Dictionary order decides drawing order, and each position draws independently on the same
      // page canvas. Top and bottom use Times Roman, at 12 points when no valid size was
      // configured; the middle watermark gets a portrait flag from the shape of pRect.
      foreach (KeyValuePair<WMPosition, WatermarkConfig> item in watermarkConfigs)
      {
        var watermarkPosition = item.Key;

        switch (watermarkPosition)
        {
          case WMPosition.TOP:
          case WMPosition.BOTTOM:
            PdfFont font = document.AddFont(PdfBuiltInFont.TimesRoman);
            double fontSize = item.Value.fontSize;
            if (fontSize <= 0) fontSize = DEFAULT_TOP_BOTTOM_WM_FONT_SIZE;
            this.CreateTopBottom(item.Key == WMPosition.TOP, page, item.Value, font, fontSize, pRect);
            break;

          case WMPosition.MIDDLE:
            
            CreateMiddle(document, page, pRect, item.Value, pRect.Height > pRect.Width);
            break;
        }
      }
    }

    internal void CreateTopBottom(bool isTop, PdfPage page, WatermarkConfig watermarkConfig, PdfFont font, double fontSize, PdfRectangle pageRect)
    {
      // The configured size overrides the passed size whenever it is positive.
      if (watermarkConfig.fontSize > 0)
        fontSize = watermarkConfig.fontSize;
      
      PdfColor color = new PdfRgbColor(watermarkConfig.color.R, watermarkConfig.color.G, watermarkConfig.color.B);
      // A config opacity of 0.5 becomes 50 on the canvas's 0 to 100 scale.
      int opacity = (int)(watermarkConfig.opacity * 100);

      double VERTICAL_MARGIN = 40;
      ArrayList listWatermarkContent = watermarkConfig.contentList;
      for (int i = 0; i < listWatermarkContent.Count; i++)
      {
        // Each line is its own centred row, one font size tall, spanning the page width. Top rows
        // start at Y 40 and step by one font size per line; bottom rows start at the page height
        // minus the block height minus 40. With height 792, three lines and size 12, the bottom
        // rows are at 716, 728 and 740.
        DrawTextOnPage(
          page,
          ((WatermarkContent)listWatermarkContent[i]).content,
          color,
          opacity,
          fontSize,          
          new PdfRectangle(0, (isTop ? VERTICAL_MARGIN : pageRect.Height - listWatermarkContent.Count * fontSize - VERTICAL_MARGIN) + fontSize * i , pageRect.Width, fontSize),
          false,
          PdfVerticalAlign.Middle// = align in the middle of the square rectangle
          );
      }
    }

    internal String AddSpaceAfterAtSign(String text)
    {
      Char charToReplace = '@';
      String charReplaceWith = " ";
      // Inserts a space after every '@', so 'name@host' becomes 'name@ host'; text without '@'
      // comes back unchanged.
      return String.Join(charToReplace.ToString() + charReplaceWith, text.Split(charToReplace));
    }

    internal void CreateMiddle(PdfDocument document, PdfPage page, PdfRectangle pRect, WatermarkConfig watermarkConfig, bool heightLargerThanWidth)
    {
      // Tiles the page with copies of the middle watermark. In the diagonal layout, the area
      // inside the 40-point margins is split into cell_w by cell_h cells, and one font size that
      // fits a single cell is found once and reused for every cell. The configured font size picks
      // only the grid, not the drawn size.
      var listWatermarkContent = watermarkConfig.contentList;
      if (listWatermarkContent == null || listWatermarkContent.Count == 0) return;

      int cell_w, cell_h;
      // Calculate cell_w and cell_h according to font size
      int fs = watermarkConfig.fontSize;
      // Grid by configured size: 1 to 12 gives 3 across and 5 down on portrait pages (5 by 3 on
      // landscape); above 25 gives one cell; anything else, including 0 for an unparsed size,
      // gives 1 across and 2 down on portrait (2 by 1 on landscape). A 612 by 792 portrait page at
      // size 10 gets cells of 177.3 by 142.4 points.
      if (fs > 0 && fs <= SMALL_FONT_THRESHOLD)
      {
        // Small fonts (12 and below)
        cell_h = heightLargerThanWidth ? 5 : 3;
        cell_w = heightLargerThanWidth ? 3 : 5;
      }
      else if (fs > LARGE_FONT_THRESHOLD)
      {
        // Large fonts (greater than 25)
        cell_w = 1;
        cell_h = 1;
      }
      else
      {
        cell_h = heightLargerThanWidth ? 2 : 1;
        cell_w = heightLargerThanWidth ? 1 : 2;
      }

      document.AddFont(PdfBuiltInFont.Helvetica);
      PdfColor color = new PdfRgbColor(watermarkConfig.color.R, watermarkConfig.color.G, watermarkConfig.color.B);
      
      int opacity = (int)(watermarkConfig.opacity * 100);
      Logger.Log.Debug("after casting watermarkConfig.opacity={0} to opacity={1}", watermarkConfig.opacity, opacity);
      double HORIZONTAL_MARGIN = 40;
      double margin_right = 0.0;
      double subWidth = pRect.Width;
      double VERTICAL_MARGIN = 40; // adding 40 points margin top and bottom

      // now for all rows in the text
      List<String> texts = new List<String>();
      int len;
      // A space is added after each '@' in every line before measuring, so the measured widths
      // match the drawn text.
      for (len = 0; len < listWatermarkContent.Count; len++)
      {
        texts.Add(AddSpaceAfterAtSign(((WatermarkContent)listWatermarkContent[len]).content));       
      }

      if (!watermarkConfig.isHorizontal)
      {
        double height = (pRect.Height - VERTICAL_MARGIN * 2) / cell_h;
        double width = (pRect.Width - HORIZONTAL_MARGIN * 2) / cell_w;
        PdfRectangle squeezedRect = new PdfRectangle(HORIZONTAL_MARGIN, VERTICAL_MARGIN, width, height);        
        // The search always starts from InitialFontSize on the page canvas, so this call changes
        // the canvas font size.
        page.Canvas.FontSize = InitialFontSize;
        List<PdfRectangle> innerRects = new List<PdfRectangle>();
        double maxFittingFontSize;
        double innerHeight;
        GetMaxFontSizeInRect(page.Canvas, squeezedRect, texts, out maxFittingFontSize, out innerRects, out innerHeight);
        
        
        // Every cell uses the same texts, rectangles and size; only the cell rectangle, and with
        // it the rotation centre, changes.
        for (int x = 0; x < cell_w; x++)
        {
          for (int y = 0; y < cell_h; y++)
          {
            PdfRectangle realRect = new PdfRectangle(HORIZONTAL_MARGIN + width * x, VERTICAL_MARGIN + height * y, width, height);
            DrawDiagTextOnPage(
              page, 
              texts, 
              innerRects,                     
              innerHeight,
              color, 
              opacity, 
              maxFittingFontSize, 
              realRect,   
              PdfVerticalAlign.Middle // = align in the middle of the square rectangle
              );
          }
        }
      }
      else // horizontal
      {         
        // The horizontal layout draws only the first line, at a fixed 100 points regardless of the
        // configured size. MyDrawStringOnCanvas widens the rectangle when the text is wider than
        // the page, so the text stays centred and may run past both sides.
        double initialFontSize = DEFAULT_HORIZONTAL_WM_FONT_SIZE;
        // The rectangle covers the whole page, so the text is centred on it.
        PdfRectangle initialRect = new PdfRectangle(margin_right, 0, subWidth, pRect.Height); // taken from above starting point
        DrawTextOnPage(page, texts[0], color, opacity,  initialFontSize, initialRect, false, PdfVerticalAlign.Middle);
      }
    }

    internal String ComputeLongestText(PdfCanvas canvas, Dictionary<WMPosition, WatermarkConfig> watermarkConfigs)
    {
      // Returns the content with the greatest measured width among entries keyed BOTTOM or whose
      // key has integer value 0. Ties keep the first one found, and with no such entries the
      // result is an empty string. Widths depend on the canvas's current font and size.
      String maxText = "";
      double maxTextLen = 0;      
      foreach (KeyValuePair<WMPosition, WatermarkConfig> item in watermarkConfigs)
      {
        if (item.Key == WMPosition.BOTTOM || (int)(item.Key) == 0)
        {
          foreach (WatermarkContent t in item.Value.contentList)
          {
            String text = t.content;
            double len = canvas.GetTextWidth(text); // measures the text using the current set font and the current font size
            if (len > maxTextLen)
            {
              maxTextLen = len;
              maxText = text;
            }
          }
        }
      }
      return maxText;
    }

    internal String ReplaceSymbols(String str, String currentDateTimeFormatted, String issuedToEmail, String issuedToName)
    {
      // Expands {UserEmail}, {UserName}, {ipAddress} and {datetime} by exact, case-sensitive
      // replacement. The IP lookup runs only when {ipAddress} occurs, so strings without it never
      // trigger network access; str must not be null.
      const String IP_REPLACE_STR = "{ipAddress}";
      String ipValue = DefaultIpAddress;
      if (str.IndexOf(IP_REPLACE_STR) != -1)
      {
        RefreshIpAddress();
        ipValue = IpAddress;
      }
     
      return str
        .Replace("{UserEmail}", issuedToEmail).Replace("{UserName}", issuedToName)
        .Replace(IP_REPLACE_STR, ipValue)
        .Replace("{datetime}", currentDateTimeFormatted);
    }

    internal bool IsPrivateIP(IPAddress myIPAddress)
    {
      // Checks the first two bytes against private, link-local and loopback prefixes; every IPv6
      // address returns false.
      if (myIPAddress.AddressFamily == AddressFamily.InterNetwork)
      {
        Byte[] ipBytes = myIPAddress.GetAddressBytes();

        // 10.0.0.0/8 
        if (ipBytes[0] == 10)
          return true;

        // 172.16.0.0/12
        if (ipBytes[0] == 172 && ipBytes[1] >= 16 && ipBytes[1] <= 31)
          return true;

        // 192.168.0.0/16
        if (ipBytes[0] == 192 && ipBytes[1] == 168)
          return true;

        // 169.254.0.0/16      
        if (ipBytes[0] == 169 && ipBytes[1] == 254)
          return true;

        // 127.0.0.1  
        if ( ipBytes[0] == 127 && ipBytes[1] == 0)
          return true;
      }
      return false;
    }

    internal void RefreshIpAddress()
    {
      // Fills IpAddress once per instance: a cached non-empty value returns immediately. Otherwise
      // the default is stored first, then an external lookup is started and awaited.
      if (!string.IsNullOrEmpty(IpAddress)) return;

      IpAddress = DefaultIpAddress;
      //
      // Try to get the external IP address
      // Wait up to 2 seconds
      //
      try
      {
        WebClient client = new WebClient();
        Uri webUri = new Uri("http://checkip.dyndns.org");
        client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);
        client.DownloadStringAsync(webUri);
        try
        {
          // Blocks the calling thread for up to two seconds. The wait's result is not checked, so
          // a timeout looks the same as a lookup that left the default in place.
          DownloadStringCompletedEvent.WaitOne(TimeSpan.FromSeconds(2));
        }
        finally
        {
          // Removing the handler here means a reply that arrives after this point no longer
          // reaches the callback.
          client.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);
        }
      }
      // timeout
      catch (Exception)
      {
      }

      // After a timeout IpAddress still holds the default, so the method returns here. The
      // local-address scan below runs only when the callback stored an empty value because the
      // reply held no parsable address.
      if (!string.IsNullOrEmpty(IpAddress))
      {
        return;
      }

      //
      // Could not fetch an external IP, try internal ones
      //
      IPAddress preferedIpAddress = null;
      // Among the host's non-loopback IPv4 addresses, the first public one wins at once, otherwise
      // the first private one; with none found, IpAddress keeps the empty value the callback left.
      IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
      {
        foreach (IPAddress ip in ips)
        {
          if (!IPAddress.IsLoopback(ip))
          {
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
              // It is a private IP address, v4
              if (IsPrivateIP(ip))
              {
                // Keep it as a default in case we didin't find a non private one
                if (preferedIpAddress == null)
                  preferedIpAddress = ip;
              }
              // It is not from a private IP space so we prefer this over anything else
              else
              {
                IpAddress = ip.ToString();
                return;
              }
            }
          }
        }
      }
      if (preferedIpAddress != null)
      {
        IpAddress = preferedIpAddress.ToString();
        return;
      }

      return;
    }

    internal void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
    {
      try
      {
        // Keeps the text after the marker and before the closing body and html tags, and stores it
        // only if it parses as an IP address; otherwise it stores an empty string. If reading
        // e.Result throws, as it does when the download failed or was cancelled, the default is
        // restored and the event is not set, so the waiter simply times out.
        string result = e.Result;

        if (!string.IsNullOrEmpty(result))
        {
          string searchString = "Current IP Address: ";
          int pos = result.IndexOf(searchString);
          if (pos != -1)
            result = result.Substring(pos + searchString.Length);

          string endIpAddressPos = "</body></html>";
          pos = result.IndexOf(endIpAddressPos);
          if (pos != -1)
            result = result.Substring(0, pos);

          //
          // We should now have the string with the IP address
          //
          IPAddress ipa;
          if (!IPAddress.TryParse(result, out ipa))
            result = string.Empty;
        }
        IpAddress = result;
        DownloadStringCompletedEvent.Set();
      }
      catch (Exception)
      {
        IpAddress = DefaultIpAddress;
      }
    }
  }
}
