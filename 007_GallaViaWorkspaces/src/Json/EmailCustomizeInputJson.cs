/*
 * Declares no members of its own beyond those from BaseJson.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmailCustomizeInputJson : BaseJson
    {
        public EmailCustomizeInputJson() { }
    }
}
