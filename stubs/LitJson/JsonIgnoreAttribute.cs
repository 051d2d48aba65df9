// Stand-in for MIVEFEN.LitJson.JsonIgnoreAttribute: marks a field or property LitJson skips.
using System;

namespace MIVEFEN.LitJson {
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnoreAttribute : Attribute {
    }
}
