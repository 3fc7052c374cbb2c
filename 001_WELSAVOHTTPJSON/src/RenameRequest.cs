/*
 * Carries a new file name and the device type for a rename. The device type is kept as an enum,
 * exposed as its name, and parsed back case-sensitively when set.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class RenameRequest : BaseJsonMessage
  {
    public string newFileName { get; set; }

    public string deviceType
    {
      get
      {
        return m_DeviceType.ToString();
      }

      set
      {
        this.m_DeviceType = (DeviceType)System.Enum.Parse(typeof(DeviceType), value);
      }
    }

    private DeviceType m_DeviceType;

    public RenameRequest(string newName, DeviceType dt)
    {
      this.newFileName = newName;
      this.m_DeviceType = dt;
    }
  }
}
