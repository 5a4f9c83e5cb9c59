// Stand-in for SimpleJSON: a JSON object of string, number, true, false and null values,
// written as JSON text and parsed back; only what BuildMenu's SaveData and LoadData call.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public class JSONNode
    {
        private readonly object value;

        protected JSONNode(object value)
        {
            this.value = value;
        }

        public static implicit operator JSONNode(string value) => new JSONNode(value);
        public static implicit operator JSONNode(double value) => new JSONNode(value);
        public static implicit operator JSONNode(int value) => new JSONNode((double)value);
        public static implicit operator JSONNode(bool value) => new JSONNode(value);

        public static implicit operator string(JSONNode node) => (string)node.value;
        public static implicit operator double(JSONNode node) => (double)node.value;
        public static implicit operator int(JSONNode node) => (int)(double)node.value;
        public static implicit operator bool(JSONNode node) => (bool)node.value;

        public override string ToString()
        {
            switch (value)
            {
                case null:
                    return "null";
                case bool b:
                    return b ? "true" : "false";
                case double d:
                    return d.ToString("R", CultureInfo.InvariantCulture);
            }
            StringBuilder text = new StringBuilder("\"");
            foreach (char c in (string)value)
            {
                if (c == '"' || c == '\\')
                {
                    text.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    text.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    text.Append(c);
                }
            }
            return text.Append('"').ToString();
        }
    }

    public class JSONObject : JSONNode, IEnumerable
    {
        private readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

        public JSONObject() : base(null)
        {
        }

        /// <summary>
        /// A missing key throws KeyNotFoundException in this stub, unlike SimpleJSON, which returns
        /// a placeholder node instead of throwing.
        /// </summary>
        public JSONNode this[string key] => items[key];

        public void Add(string key, JSONNode value)
        {
            // A duplicate key throws ArgumentException here, unlike SimpleJSON, whose Add replaces
            // the existing value.
            items.Add(key, value);
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public override string ToString()
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, JSONNode> item in items)
            {
                pairs.Add(((JSONNode)item.Key).ToString() + ":" + item.Value.ToString());
            }
            return "{" + string.Join(",", pairs) + "}";
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            int at = 0;
            return ParseValue(text, ref at);
        }

        /// <summary>
        /// Only objects, strings, numbers, true, false and null are read; unlike SimpleJSON, a JSON
        /// array is not parsed here.
        /// </summary>
        private static JSONNode ParseValue(string text, ref int at)
        {
            SkipSpace(text, ref at);
            switch (text[at])
            {
                case '{':
                    return ParseObject(text, ref at);
                case '"':
                    return ParseString(text, ref at);
            }
            int start = at;
            while (at < text.Length && "{}[],: \t\r\n".IndexOf(text[at]) < 0)
            {
                at++;
            }
            string word = text.Substring(start, at - start);
            switch (word)
            {
                case "true":
                    return true;
                case "false":
                    return false;
                case "null":
                    return (string)null;
            }
            return double.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static JSONObject ParseObject(string text, ref int at)
        {
            JSONObject json = new JSONObject();
            at++;
            SkipSpace(text, ref at);
            if (text[at] == '}')
            {
                at++;
                return json;
            }
            while (true)
            {
                SkipSpace(text, ref at);
                string key = ParseString(text, ref at);
                SkipSpace(text, ref at);
                Expect(text, ref at, ':');
                json.Add(key, ParseValue(text, ref at));
                SkipSpace(text, ref at);
                if (text[at] == '}')
                {
                    at++;
                    return json;
                }
                Expect(text, ref at, ',');
            }
        }

        private static string ParseString(string text, ref int at)
        {
            Expect(text, ref at, '"');
            StringBuilder value = new StringBuilder();
            while (text[at] != '"')
            {
                char c = text[at++];
                if (c == '\\')
                {
                    c = text[at++];
                    switch (c)
                    {
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'u':
                            c = (char)int.Parse(text.Substring(at, 4), NumberStyles.HexNumber);
                            at += 4;
                            break;
                    }
                }
                value.Append(c);
            }
            at++;
            return value.ToString();
        }

        private static void SkipSpace(string text, ref int at)
        {
            while (char.IsWhiteSpace(text[at]))
            {
                at++;
            }
        }

        private static void Expect(string text, ref int at, char c)
        {
            if (text[at] != c)
            {
                throw new System.FormatException("JSON: '" + c + "' expected at " + at);
            }
            at++;
        }
    }
}
