/*
 * Plain settable holder for a recipient's document permissions behind IPermissionInfo; the setters
 * store values without checks.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class PermissionInfo : IPermissionInfo
  {
    /// <summary>
    /// Defaults: printing is allowed, while edit, copy, spotlight and download are denied and
    /// expiry is on, so a new RecipientInfo starts with print-only rights.
    /// </summary>
    private bool print = true;
    private bool edit = false;
    private bool copy = false;
    private bool spotlight = false;
    private bool download = false;
    private bool neverExpires = false;
    /// <summary>
    /// Stays at DateTime.MinValue until a date is assigned.
    /// </summary>
    private DateTime expirationDate = DateTime.MinValue;
    // Methods and Properties
    public bool Print
    {
      get { return print; }
      set{
        print = value;
      }
    }
    public bool Edit
    {
      get { return edit; }
      set{
        edit = value;
      }
    }
    public bool Copy
    {
      get { return copy; }
      set{
        copy = value;
      }
    }
    public bool Spotlight
    {
      get { return spotlight; }
      set{
        spotlight = value;
      }
    }
    public bool Download
    {
      get { return download; }
      set{
        download = value;
      }
    }
    public bool NeverExpires
    {
      get { return neverExpires; }
      set{
        neverExpires = value;
      }
    }
    public DateTime ExpirationDate
    {
      get { return expirationDate; }
      set{ 
        expirationDate = value;
      }
    }
  }
}
