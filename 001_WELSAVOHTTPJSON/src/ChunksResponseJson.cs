/*
 * Deserializes a list of byte ranges, each a Chunk with a start offset and a size.
 * JavaScriptSerializer uses the parameterless Chunk constructor when it builds list entries; the
 * two-argument constructor is for building chunks in code.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class ChunksResponseJson
    {
        public List<Chunk> Chunks { get; set; }
        public static ChunksResponseJson CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<ChunksResponseJson>(json);
        }
    }

    public class Chunk
    {
        public long Size { get; set; }
        public long Start { get; set; }
		public Chunk() { }

        public Chunk(long startIndex, long chunkLength)
        {
            Start = startIndex;
            Size = chunkLength;
        }
    }
}
