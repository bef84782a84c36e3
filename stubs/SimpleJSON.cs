// Stand-in for the rest of the SimpleJSON library: JSONNode.Parse hands the parsing on to
// System.Text.Json, and ToString gives the compact JSON text.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        JsonNode node;

        public static JSONNode Parse(string aJSON) => new JSONNode { node = JsonNode.Parse(aJSON) };

        public override string ToString() => node?.ToJsonString() ?? "null";
    }
}
