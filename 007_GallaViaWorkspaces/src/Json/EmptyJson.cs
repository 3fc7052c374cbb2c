/*
 * Has no members, so its JSON holds only what BaseJson adds.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmptyJson : BaseJson
    {
    }
}
