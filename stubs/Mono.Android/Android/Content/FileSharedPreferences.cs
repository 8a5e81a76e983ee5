// Stand-in for Android's SharedPreferences implementation: keeps string and boolean values in an XML file
// in Android's shared_prefs format (<map><string name=".."/><boolean name=".." value=".."/></map>). All
// instances on one file share one in-memory map, as Android hands out one object per file. Commit and
// Apply both write the file before they return.
namespace Android.Content
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    public class FileSharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, Dictionary<string, object>> Maps = new Dictionary<string, Dictionary<string, object>>();

        private readonly string _filePath;
        private readonly Dictionary<string, object> _map;

        public FileSharedPreferences(string filePath)
        {
            _filePath = Path.GetFullPath(filePath);
            lock (Maps)
            {
                if (!Maps.TryGetValue(_filePath, out _map))
                {
                    _map = Read(_filePath);
                    Maps.Add(_filePath, _map);
                }
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        public string GetString(string key, string defValue)
        {
            lock (_map)
            {
                return _map.TryGetValue(key, out var value) ? (string)value : defValue;
            }
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (_map)
            {
                return _map.TryGetValue(key, out var value) ? (bool)value : defValue;
            }
        }

        public bool Contains(string key)
        {
            lock (_map)
            {
                return _map.ContainsKey(key);
            }
        }

        private static Dictionary<string, object> Read(string filePath)
        {
            var map = new Dictionary<string, object>();
            if (!File.Exists(filePath))
            {
                return map;
            }

            foreach (var element in XDocument.Load(filePath).Root.Elements())
            {
                var key = (string)element.Attribute("name");
                // Every element other than boolean is read as a string from its text, so an int,
                // long, float or set entry, which Android reads as its own type, becomes that
                // element's text here.
                map[key] = element.Name == "boolean" ? (object)(bool)element.Attribute("value") : element.Value;
            }

            return map;
        }

        private void Write(Dictionary<string, object> changes)
        {
            lock (_map)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        _map.Remove(change.Key);
                    }
                    else
                    {
                        _map[change.Key] = change.Value;
                    }
                }

                var root = new XElement("map", _map.Select(entry => entry.Value is bool flag
                    ? new XElement("boolean", new XAttribute("name", entry.Key), new XAttribute("value", flag))
                    : new XElement("string", new XAttribute("name", entry.Key), (string)entry.Value)));
                Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
                new XDocument(root).Save(_filePath);
            }
        }

        /// <summary>Collects changes; the last change to a key wins. A null value means removal.</summary>
        private sealed class Editor : ISharedPreferencesEditor
        {
            private readonly FileSharedPreferences _owner;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            internal Editor(FileSharedPreferences owner)
            {
                _owner = owner;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                _changes[key] = null;
                return this;
            }

            public bool Commit()
            {
                _owner.Write(_changes);
                _changes.Clear();
                // This returns true whenever the write does not throw; Android's commit returns
                // false when writing the file fails.
                return true;
            }

            public void Apply()
            {
                // Android's apply updates memory at once and writes the file in the background.
                Commit();
            }
        }
    }
}
