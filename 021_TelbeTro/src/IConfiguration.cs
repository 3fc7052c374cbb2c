/*
 * COM-visible named settings store with separate get and set pairs for int and string values.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("16332A49-B91B-47B7-AF0E-688229C751CC"), ComVisible(true)]
    public interface IConfiguration
    {

        int GetIntSetting(string name);
        void SetIntSetting(string name, int val);

        string GetStringSetting(string name);
        void SetStringSetting(string name, string val);

    }
}
