// Stand-in for SimpleJSON, an outside library that NuGet does not serve: only the members that
// MyObject calls, handing the parsing on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		private readonly JsonElement element;

		private JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public static JSONNode Parse(string text)
		{
			return new JSONNode(JsonDocument.Parse(text).RootElement);
		}

		public JSONNode this[int index] => new JSONNode(element[index]);

		public int Count => element.GetArrayLength();

		public float AsFloat => element.GetSingle();
	}
}
