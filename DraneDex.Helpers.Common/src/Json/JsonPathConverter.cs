/*
 * A Newtonsoft converter that builds a new object and treats each read-write property's
 * JsonProperty name, or else the property's own name, as a JSON path into the loaded object. This
 * lets nested values fill flat properties. The converter only reads; writing throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace DraneDex.Helpers.Common.Json
{
  public class JsonPathConverter : JsonConverter
  {
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
      JObject jo = JObject.Load(reader);
      // The target type needs a public parameterless constructor.
      object targetObj = Activator.CreateInstance(objectType);

      foreach (var prop in objectType.GetProperties().Where(p => p.CanRead && p.CanWrite))
      {
        var att = prop.GetCustomAttributes(true).OfType<JsonPropertyAttribute>().FirstOrDefault();
        var jsonPath = att != null ? att.PropertyName : prop.Name;

        var token = jo.SelectToken(jsonPath);
        // A missing or null token leaves the property at the value set by the constructor.
        if (token == null || token.Type == JTokenType.Null) continue;

        var value = token.ToObject(prop.PropertyType, serializer);
        prop.SetValue(targetObj, value, null);
      }

      return targetObj;
    }

    public override bool CanConvert(Type objectType)
    {
      // CanConvert is not called when the [JsonConverter] attribute is used
      return false;
    }

    public override bool CanWrite => false;

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
      throw new NotSupportedException();
    }
  }
}
