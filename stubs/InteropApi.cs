// Stands in for the host's API (the test sequencer's engine and property objects), which can't be
// had here. Only the members that the plug-ins and the example call are written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.TestStand.Interop.API
{
    public enum PropertyValueTypes
    {
        PropValType_Number,
        PropValType_String,
        PropValType_Boolean,
        PropValType_Container,
        PropValType_Array,
        PropValType_NamedType,
        PropValType_Enumeration
    }

    public enum PropertyRepresentations
    {
        PropRepr_Double,
        PropRepr_Int64Representation,
        PropRepr_UInt64Representation
    }

    [Flags]
    public enum PropertyOptions
    {
        PropOption_CopyAllFlags = 0x1,
        PropOption_DoNotShareProperties = 0x2
    }

    public enum TestStandPaths
    {
        TS_ApplicationData,
        TS_CommonApplicationData
    }

    public class PropertyObjectType
    {
        public PropertyObjectType(PropertyValueTypes valueType, string typeName)
        {
            ValueType = valueType;
            TypeName = typeName;
        }

        public PropertyValueTypes ValueType { get; private set; }
        public PropertyObjectType ElementType { get; internal set; }
        public PropertyRepresentations Representation { get; }
        public string TypeName { get; private set; }
    }

    /// <summary>
    /// Holds a value, named fields reached by dotted lookups ("" is the object itself) and array
    /// elements. Reading a value that was never set gives its type's default; setting one adds it.
    /// </summary>
    public class PropertyObject
    {
        static readonly Regex StringLiteral = new Regex(@"""((?:[^""\\]|\\.)*)""");
        static readonly Regex JoinedLiterals = new Regex(@"^\s*""(?:[^""\\]|\\.)*""(?:\s*\+\s*""(?:[^""\\]|\\.)*"")*\s*$");

        readonly Dictionary<string, PropertyObject> mFields = new Dictionary<string, PropertyObject>(StringComparer.OrdinalIgnoreCase);
        readonly List<PropertyObject> mElements = new List<PropertyObject>();
        object mValue;

        public PropertyObject(PropertyValueTypes valueType, bool asArray, string typeName)
        {
            var type = new PropertyObjectType(valueType == PropertyValueTypes.PropValType_NamedType ? PropertyValueTypes.PropValType_Container : valueType, typeName);
            Type = asArray ? new PropertyObjectType(PropertyValueTypes.PropValType_Array, "") { ElementType = type } : type;
        }

        public PropertyObjectType Type { get; private set; }

        public string GetValString(string lookup, int options) { return Lookup(lookup, null)?.mValue as string ?? ""; }
        public double GetValNumber(string lookup, int options) { return Lookup(lookup, null)?.mValue is double value ? value : 0; }
        public bool GetValBoolean(string lookup, int options) { return Lookup(lookup, null)?.mValue is bool value && value; }
        public void SetValString(string lookup, int options, string value) { Lookup(lookup, PropertyValueTypes.PropValType_String).mValue = value; }
        public void SetValNumber(string lookup, int options, double value) { Lookup(lookup, PropertyValueTypes.PropValType_Number).mValue = value; }
        public void SetValBoolean(string lookup, int options, bool value) { Lookup(lookup, PropertyValueTypes.PropValType_Boolean).mValue = value; }

        /// <summary>
        /// A property that was never set is added as an empty container.
        /// </summary>
        public PropertyObject GetPropertyObject(string lookup, int options)
        {
            return Lookup(lookup, PropertyValueTypes.PropValType_Container);
        }

        public int GetNumElements() { return mElements.Count; }

        public PropertyObject GetPropertyObjectByOffset(int offset, int options) { return mElements[offset]; }

        /// <summary>
        /// An object that is not an array yet becomes an array of containers.
        /// </summary>
        public void SetNumElements(int numElements, int options)
        {
            if (Type.ValueType != PropertyValueTypes.PropValType_Array)
            {
                Type = new PropertyObjectType(PropertyValueTypes.PropValType_Array, "") { ElementType = new PropertyObjectType(PropertyValueTypes.PropValType_Container, "") };
            }
            while (mElements.Count < numElements)
            {
                mElements.Add(new PropertyObject(Type.ElementType.ValueType, false, Type.ElementType.TypeName));
            }
            mElements.RemoveRange(numElements, mElements.Count - numElements);
        }

        public PropertyObject Clone(string lookup, int options)
        {
            PropertyObject source = Lookup(lookup, null);
            var clone = new PropertyObject(PropertyValueTypes.PropValType_Container, false, "") { Type = source.Type, mValue = source.mValue };
            foreach (KeyValuePair<string, PropertyObject> field in source.mFields)
            {
                clone.mFields.Add(field.Key, field.Value.Clone("", options));
            }
            clone.mElements.AddRange(source.mElements.Select(element => element.Clone("", options)));
            return clone;
        }

        /// <summary>
        /// Evaluates double-quoted string literals joined with +; anything else is an error.
        /// </summary>
        public PropertyObject EvaluateEx(string expression, int options)
        {
            if (!JoinedLiterals.IsMatch(expression))
            {
                throw new ArgumentException("Expression could not be evaluated: " + expression);
            }
            var result = new PropertyObject(PropertyValueTypes.PropValType_String, false, "");
            result.mValue = string.Concat(StringLiteral.Matches(expression).Cast<Match>().Select(match => Regex.Replace(match.Groups[1].Value, @"\\(.)", "$1")));
            return result;
        }

        /// <summary>
        /// Walks a dotted lookup. With a type given, missing names are added: containers on the
        /// way, and the last one of that type; without one, a missing name gives null.
        /// </summary>
        PropertyObject Lookup(string lookup, PropertyValueTypes? addAs)
        {
            PropertyObject current = this;
            string[] names = lookup.Length == 0 ? new string[0] : lookup.Split('.');
            for (int i = 0; i < names.Length; i++)
            {
                PropertyObject next;
                if (!current.mFields.TryGetValue(names[i], out next))
                {
                    if (addAs == null)
                    {
                        return null;
                    }
                    next = new PropertyObject(i == names.Length - 1 ? addAs.Value : PropertyValueTypes.PropValType_Container, false, "");
                    current.mFields.Add(names[i], next);
                }
                current = next;
            }
            return current;
        }
    }

    public class PropertyObjectFile
    {
        public string DisplayName { get; set; }
    }

    public class Sequence
    {
        public Sequence(string name) { Name = name; }

        public string Name { get; private set; }
    }

    public class SequenceFile
    {
        readonly List<Sequence> mSequences;
        readonly PropertyObjectFile mFile;

        /// <summary>
        /// A file that was never saved has an empty path and is known by its display name.
        /// </summary>
        public SequenceFile(string path, string displayName, params string[] sequenceNames)
        {
            Path = path;
            mFile = new PropertyObjectFile { DisplayName = displayName };
            mSequences = sequenceNames.Select(name => new Sequence(name)).ToList();
        }

        public string Path { get; private set; }
        public int NumSequences { get { return mSequences.Count; } }
        public int ChangeCount { get; private set; }

        public Sequence GetSequence(int index) { return mSequences[index]; }
        public void IncChangeCount() { ChangeCount++; }
        public PropertyObjectFile AsPropertyObjectFile() { return mFile; }
    }

    public class SequenceContext
    {
        readonly PropertyObject mPropertyObject = new PropertyObject(PropertyValueTypes.PropValType_Container, false, "");

        public Engine Engine { get; set; }
        public SequenceFile SequenceFile { get; set; }
        public Sequence Sequence { get; set; }

        public PropertyObject AsPropertyObject() { return mPropertyObject; }
    }

    public class Engine
    {
        readonly Dictionary<string, string> mStrings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads every strings file (*.ini) in the folder: a [CATEGORY] line, then KEY = "text" lines.
        /// </summary>
        public Engine(string stringsFolder)
        {
            foreach (string file in Directory.GetFiles(stringsFolder, "*.ini"))
            {
                string category = "";
                foreach (string line in File.ReadAllLines(file).Select(text => text.Trim()))
                {
                    int equals = line.IndexOf('=');
                    int first = equals > 0 ? line.IndexOf('"', equals) : -1;
                    int last = line.LastIndexOf('"');
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        category = line.Substring(1, line.Length - 2);
                    }
                    else if (first >= 0 && first < last)
                    {
                        mStrings[category + "." + line.Substring(0, equals).Trim()] = line.Substring(first + 1, last - first - 1);
                    }
                }
            }
        }

        /// <summary>
        /// The handle of the host's main window, or 0 when the host has none.
        /// </summary>
        public int AppMainHwnd { get; set; }

        public string GetResourceString(string category, string symbol, string defaultString, out object found)
        {
            string text;
            bool isFound = mStrings.TryGetValue(category + "." + symbol, out text);
            found = isFound;
            return isFound ? text : defaultString;
        }

        public PropertyObject NewPropertyObject(PropertyValueTypes valueType, bool asArray, string typeName, int options)
        {
            return new PropertyObject(valueType, asArray, typeName);
        }

        public string GetTestStandPath(TestStandPaths path)
        {
            return Environment.GetFolderPath(path == TestStandPaths.TS_ApplicationData ? Environment.SpecialFolder.ApplicationData : Environment.SpecialFolder.CommonApplicationData);
        }

        /// <summary>
        /// The stand-in has no help viewer: the topic is written to standard output.
        /// </summary>
        public void DisplayHelpTopic(int helpTopic, string helpFile, string arg1, string arg2, string arg3, string arg4)
        {
            Console.WriteLine("Help topic " + helpTopic);
        }

        /// <summary>
        /// The stand-in has no expression browser: it is always cancelled.
        /// </summary>
        public bool DisplayBrowseExprDialogEx(string title, PropertyObject context, string initialExpression, int selectionStart, int selectionEnd, string flags, int options, out string expression, out int exprType, out int exprSource)
        {
            expression = initialExpression;
            exprType = 0;
            exprSource = 0;
            return false;
        }
    }
}
