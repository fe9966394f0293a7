using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ML.Model
{
    /// <summary>
    /// One resource key with its text per language code ("zh-CN", "en-US"); a code without text
    /// gives null.
    /// </summary>
    [DataContract]
    public class Entry
    {
        [DataMember]
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        [DataMember]
        public string Key { get; set; }

        public string this[string lngCode]
        {
            get
            {
                string text;
                return texts.TryGetValue(lngCode, out text) ? text : null;
            }
            set { texts[lngCode] = value; }
        }
    }
}
