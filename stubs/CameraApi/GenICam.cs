// Stand-in for the native GenICam layer of the camera library (not the real one; the real one is
// not here). A node map holds one GenICam description (stubs/camera.xml, or any text in that shape)
// and keeps its features' values in a FeatureStore; the native GenICam structs' static calls that
// the CLR wrappers make work on it. Each wrapper's 16-byte native block has a Node attached
// (NativeBlock), each CameraInterface block its NodeMap.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;
using melvomex.CameraAPI;
using melvomex.CameraAPI.GenICam;
using ErrorType = melvomex.CameraAPI.CLR.ErrorType;
using MelvomexException = melvomex.CameraAPI.CLR.MelvomexException;

namespace melvomex.CameraAPI.GenICam
{
    /// <summary>One loaded description: its nodes (every element with a Name) and their values.</summary>
    internal class NodeMap
    {
        internal FeatureStore Store;
        internal List<XElement> Nodes = new List<XElement>();

        /// <summary>Feature name to the description's Value, in FeatureStore's text formats.</summary>
        internal static Dictionary<string, string> Defaults(string xml)
        {
            NodeMap map = new NodeMap();
            map.Load(xml);
            return map.Nodes.Where(x => x.Element("Value") != null && x.Name != "EnumEntry").ToDictionary(Name, map.Default);
        }

        internal static string Name(XElement x)
        {
            return (string)x?.Attribute("Name");
        }

        /// <summary>0, or the ErrorType number of the failure; a failed load keeps the nodes it had.</summary>
        internal int Load(string xml)
        {
            try
            {
                XDocument doc = XDocument.Parse(xml);
                foreach (XElement x in doc.Descendants())
                {
                    x.Name = x.Name.LocalName;
                }
                Nodes = doc.Root.Descendants().Where(x => x.Attribute("Name") != null).ToList();
                return 0;
            }
            catch (XmlException)
            {
                return (int)ErrorType.NVT_ERROR_XML_PARSE_ERROR;
            }
        }

        internal XElement Find(string name)
        {
            return Nodes.FirstOrDefault(x => Name(x) == name) ?? throw new MelvomexException(ErrorType.NVT_ERROR_FEATURE_NOT_FOUND);
        }

        /// <summary>An Enumeration's Value is its entry's number; the store holds the entry's name.</summary>
        internal string Default(XElement x)
        {
            if (x.Name == "Enumeration")
            {
                return (string)x.Elements("EnumEntry").First(e => (long)e.Element("Value") == (long)x.Element("Value")).Element("Symbolic");
            }
            return (string)x.Element("Value");
        }

        internal string Value(XElement x)
        {
            string value;
            return Store.Values.TryGetValue(Name(x), out value) ? value : Default(x);
        }

        /// <summary>A Category's features (pFeature), an Enumeration's entries.</summary>
        internal List<XElement> Children(XElement x)
        {
            if (x == null)
            {
                return new List<XElement>();
            }
            if (x.Name == "Category")
            {
                return x.Elements("pFeature").Select(p => Find(p.Value)).ToList();
            }
            return x.Elements("EnumEntry").ToList();
        }

        /// <summary>Traversal handles are the node's place in Nodes, counted from 1 so that null means none.</summary>
        internal unsafe void* Handle(XElement x)
        {
            return (void*)(Nodes.IndexOf(x) + 1);
        }

        internal unsafe XElement At(void* handle)
        {
            return Nodes[(int)handle - 1];
        }
    }

    /// <summary>The node a wrapper's native block refers to.</summary>
    internal class Node
    {
        internal readonly NodeMap Map;
        internal readonly XElement X;

        internal Node(NodeMap map, XElement x)
        {
            Map = map;
            X = x;
        }

        internal static unsafe Node Of(void* block)
        {
            return NativeBlock.Get<Node>(block);
        }

        internal string Name => NodeMap.Name(X);

        internal string Value => Map.Value(X);

        /// <summary>Locked while any Boolean that pIsLocked names is true.</summary>
        internal bool Locked => X.Elements("pIsLocked").Any(l => XmlConvert.ToBoolean(Map.Value(Map.Find(l.Value))));

        /// <summary>ImposedAccessMode (RW when absent), and RO while locked.</summary>
        internal AccessMode Access => Locked ? AccessMode.RO : Enum("ImposedAccessMode", "", AccessMode.RW);

        internal IncMode IncMode => X.Elements("ValidValue").Any() ? IncMode.IM_List : X.Element("Inc") != null ? IncMode.IM_Step : IncMode.IM_Linear;

        internal T Enum<T>(string element, string prefix, T absent)
        {
            return X.Element(element) == null ? absent : (T)System.Enum.Parse(typeof(T), prefix + (string)X.Element(element), true);
        }

        internal bool Listed(double value)
        {
            return X.Elements("ValidValue").Any(v => (double)v == value);
        }

        /// <summary>Fails a write to a read-only or locked node, then one of a value that is not valid.</summary>
        internal void Check(bool valid)
        {
            if (Access == AccessMode.RO)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_GVCP_STATUS_WRITE_PROTECT);
            }
            if (!valid)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_INVALID_VALUE);
            }
        }

        internal void Set(string value, bool valid)
        {
            Check(valid);
            Map.Store.Values[Name] = value;
        }
    }

    partial struct CameraInterface
    {
        /// <summary>A node map over the camera's values, or over fresh ones when camera is null.</summary>
        internal static unsafe void Create(CameraInterface* ci, melvomex.CameraAPI.Camera* camera)
        {
            FeatureStore store = camera == null ? new FeatureStore() : melvomex.CameraAPI.Camera.GetFeatureStore(camera);
            if (store == null)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_NOT_OPENED);
            }
            NativeBlock.Attach(ci, new NodeMap { Store = store });
        }

        private static unsafe NodeMap Map(CameraInterface* ci)
        {
            return NativeBlock.Get<NodeMap>(ci);
        }

        internal static unsafe int Open(CameraInterface* ci, sbyte* path)
        {
            try
            {
                return Map(ci).Load(File.ReadAllText(new string(path)));
            }
            catch (IOException)
            {
                return (int)ErrorType.NVT_ERROR_FAILED_TO_LOAD_XML;
            }
        }

        internal static unsafe int OpenFromMem(CameraInterface* ci, sbyte* xml)
        {
            return Map(ci).Load(new string(xml));
        }

        internal static unsafe int Close(CameraInterface* ci)
        {
            Map(ci).Nodes = new List<XElement>();
            return 0;
        }

        /// <summary>A fresh 16-byte block referring to the node, if it is of the type named (TypeBase: any).</summary>
        internal static unsafe void* GetFeature(CameraInterface* ci, sbyte* name, sbyte* type)
        {
            XElement x = Map(ci).Find(new string(name));
            if (new string(type) != "TypeBase" && new string(type) != x.Name.LocalName)
            {
                throw new MelvomexException(ErrorType.NVT_ERROR_FEATURE_TYPE_MISMATCH);
            }
            void* block = Module1.@new(16uL);
            NativeBlock.Attach(block, new Node(Map(ci), x));
            return block;
        }

        /// <summary>null: the first feature of the Root category.</summary>
        internal static unsafe void* GetFirstChildFeature(CameraInterface* ci, void* handle)
        {
            NodeMap map = Map(ci);
            List<XElement> children = map.Children(handle == null ? map.Nodes.FirstOrDefault(x => NodeMap.Name(x) == "Root") : map.At(handle));
            return children.Count == 0 ? null : map.Handle(children[0]);
        }

        internal static unsafe void* GetNextSiblingFeature(CameraInterface* ci, void* handle)
        {
            NodeMap map = Map(ci);
            XElement x = map.At(handle);
            List<XElement> siblings = map.Children(map.Nodes.FirstOrDefault(p => map.Children(p).Contains(x)));
            int next = siblings.IndexOf(x) + 1;
            return next < siblings.Count ? map.Handle(siblings[next]) : null;
        }

        internal static unsafe sbyte* GetFeatureName(CameraInterface* ci, void* handle)
        {
            return NativeBlock.Str(NodeMap.Name(Map(ci).At(handle)));
        }

        internal static unsafe sbyte* GetFeatureType(CameraInterface* ci, sbyte* featureName)
        {
            return NativeBlock.Str(Map(ci).Find(new string(featureName)).Name.LocalName);
        }

        internal static unsafe sbyte* GetFeatureType(CameraInterface* ci, void* handle)
        {
            return NativeBlock.Str(Map(ci).At(handle).Name.LocalName);
        }

        internal static unsafe uint GetNumberOfInvalidator(CameraInterface* ci, sbyte* featureName)
        {
            return (uint)Map(ci).Find(new string(featureName)).Elements("pInvalidator").Count();
        }

        internal static unsafe sbyte* GetInvalidator(CameraInterface* ci, sbyte* featureName, int idx)
        {
            return NativeBlock.Str(Map(ci).Find(new string(featureName)).Elements("pInvalidator").ElementAt(idx).Value);
        }

        internal static unsafe uint GetNumberOfLocker(CameraInterface* ci, sbyte* featureName)
        {
            return (uint)Map(ci).Find(new string(featureName)).Elements("pIsLocked").Count();
        }

        internal static unsafe sbyte* GetLocker(CameraInterface* ci, sbyte* featureName, int idx)
        {
            return NativeBlock.Str(Map(ci).Find(new string(featureName)).Elements("pIsLocked").ElementAt(idx).Value);
        }
    }

    /// <summary>The native base of every node: 16 bytes, handled only by pointer.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct ITypeBase
    {
        private long nativeData;

        /// <summary>The node's element name: Integer, Float, String, Boolean, Command, Enumeration, EnumEntry, Category.</summary>
        internal static unsafe sbyte* GetType(ITypeBase* p)
        {
            return NativeBlock.Str(Node.Of(p).X.Name.LocalName);
        }

        /// <summary>The interface that wraps the node, e.g. IInteger.</summary>
        internal static unsafe sbyte* GetTypeName(ITypeBase* p)
        {
            return NativeBlock.Str("I" + Node.Of(p).X.Name.LocalName);
        }

        /// <summary>The category whose pFeature lists the node.</summary>
        internal static unsafe sbyte* GetCategory(ITypeBase* p)
        {
            Node n = Node.Of(p);
            return NativeBlock.Str(NodeMap.Name(n.Map.Nodes.FirstOrDefault(c => c.Name == "Category" && n.Map.Children(c).Contains(n.X))));
        }

        internal static unsafe sbyte* GetFeatureName(ITypeBase* p)
        {
            return NativeBlock.Str(Node.Of(p).Name);
        }

        /// <summary>False once the node map no longer holds the node (closed, or another description loaded).</summary>
        internal static unsafe bool IsValid(ITypeBase* p)
        {
            return Node.Of(p).Map.Nodes.Contains(Node.Of(p).X);
        }

        internal static unsafe bool IsImplemented(ITypeBase* p)
        {
            return IsValid(p);
        }

        internal static unsafe bool IsLocked(ITypeBase* p)
        {
            return Node.Of(p).Locked;
        }

        internal static unsafe AccessMode GetAccessMode(ITypeBase* p)
        {
            return Node.Of(p).Access;
        }

        internal static unsafe Visibility GetVisibility(ITypeBase* p)
        {
            return Node.Of(p).Enum("Visibility", "", Visibility.BEGINNER);
        }

        internal static unsafe sbyte* GetDisplayName(ITypeBase* p)
        {
            return NativeBlock.Str((string)Node.Of(p).X.Element("DisplayName") ?? Node.Of(p).Name);
        }

        internal static unsafe sbyte* GetToolTip(ITypeBase* p)
        {
            return NativeBlock.Str((string)Node.Of(p).X.Element("ToolTip"));
        }

        internal static unsafe sbyte* GetDescription(ITypeBase* p)
        {
            return NativeBlock.Str((string)Node.Of(p).X.Element("Description"));
        }

        internal static unsafe sbyte* GetElement(ITypeBase* p, sbyte* elementName)
        {
            return NativeBlock.Str((string)Node.Of(p).X.Element(new string(elementName)) ?? throw new MelvomexException(ErrorType.NVT_ERROR_ELEMENT_NOT_FOUND));
        }
    }

    partial struct IBoolean
    {
        internal static unsafe bool GetValue(IBoolean* p)
        {
            return XmlConvert.ToBoolean(Node.Of(p).Value);
        }

        internal static unsafe bool GetCacheValue(IBoolean* p)
        {
            return GetValue(p);
        }

        internal static unsafe void SetValue(IBoolean* p, bool value)
        {
            Node.Of(p).Set(XmlConvert.ToString(value), true);
        }
    }

    partial struct ICommand
    {
        /// <summary>Runs the command through the store's Executed.</summary>
        internal static unsafe void Execute(ICommand* p)
        {
            Node n = Node.Of(p);
            n.Check(true);
            // Unlike a GenICam command, which writes its CommandValue into the node that its
            // pValue names, this stub writes no value at all: it only calls the store's Executed
            // handler, if one is set, with the feature name.
            n.Map.Store.Executed?.Invoke(n.Name);
        }

        /// <summary>A command has finished when Execute returns.</summary>
        internal static unsafe bool IsDone(ICommand* p)
        {
            // Unlike GenICam, where IsDone reads back the command's value node to see whether the
            // device has finished, this stub returns true for any block that has a node attached,
            // whether or not Execute ran.
            return Node.Of(p) != null;
        }
    }

    partial struct IEnumeration
    {
        internal static unsafe int GetIntValue(IEnumeration* p)
        {
            Node n = Node.Of(p);
            return (int)(long)n.X.Elements("EnumEntry").First(e => (string)e.Element("Symbolic") == n.Value).Element("Value");
        }

        internal static unsafe int GetCacheIntValue(IEnumeration* p)
        {
            return GetIntValue(p);
        }

        internal static unsafe void SetIntValue(IEnumeration* p, long value)
        {
            XElement entry = Node.Of(p).X.Elements("EnumEntry").FirstOrDefault(e => (long)e.Element("Value") == value);
            Node.Of(p).Set((string)entry?.Element("Symbolic"), entry != null);
        }

        internal static unsafe sbyte* GetSymbolicValue(IEnumeration* p)
        {
            return NativeBlock.Str(Node.Of(p).Value);
        }

        internal static unsafe void SetSymbolicValue(IEnumeration* p, sbyte* value)
        {
            string text = new string(value);
            Node.Of(p).Set(text, Node.Of(p).X.Elements("EnumEntry").Any(e => (string)e.Element("Symbolic") == text));
        }

        internal static unsafe int GetNumberOfEntries(IEnumeration* p)
        {
            return Node.Of(p).X.Elements("EnumEntry").Count();
        }
    }

    partial struct IFloat
    {
        internal static unsafe double GetValue(IFloat* p) => XmlConvert.ToDouble(Node.Of(p).Value);
        internal static unsafe double GetCacheValue(IFloat* p) => GetValue(p);
        internal static unsafe void SetValue(IFloat* p, double value) => Node.Of(p).Set(XmlConvert.ToString(value), value >= GetMin(p) && value <= GetMax(p)
            && (GetIncMode(p) != IncMode.IM_Step || Math.Abs(Math.IEEERemainder(value - GetMin(p), GetInc(p))) <= GetInc(p) * 1e-9)
            && (GetIncMode(p) != IncMode.IM_List || Node.Of(p).Listed(value)));
        internal static unsafe bool HasMin(IFloat* p) => Node.Of(p).X.Element("Min") != null;
        internal static unsafe bool HasMax(IFloat* p) => Node.Of(p).X.Element("Max") != null;
        internal static unsafe bool HasInc(IFloat* p) => Node.Of(p).X.Element("Inc") != null;
        internal static unsafe double GetMin(IFloat* p) => (double?)Node.Of(p).X.Element("Min") ?? double.MinValue;
        internal static unsafe double GetMax(IFloat* p) => (double?)Node.Of(p).X.Element("Max") ?? double.MaxValue;
        internal static unsafe IncMode GetIncMode(IFloat* p) => Node.Of(p).IncMode;
        internal static unsafe double GetInc(IFloat* p) => (double?)Node.Of(p).X.Element("Inc") ?? 0;
        internal static unsafe int GetNumberOfValidValues(IFloat* p) => Node.Of(p).X.Elements("ValidValue").Count();
        internal static unsafe double GetValidValue(IFloat* p, int index) => (double)Node.Of(p).X.Elements("ValidValue").ElementAt(index);
        internal static unsafe FloatRepresentation GetRepresentation(IFloat* p) => Node.Of(p).Enum("Representation", "FR_", FloatRepresentation.FR_PureNumber);
        internal static unsafe sbyte* GetUnit(IFloat* p) => NativeBlock.Str((string)Node.Of(p).X.Element("Unit"));
    }

    partial struct IEnumEntry
    {
        internal static unsafe long GetValue(IEnumEntry* p) => (long)Node.Of(p).X.Element("Value");
    }

    partial struct IString
    {
        internal static unsafe sbyte* GetValue(IString* p) => NativeBlock.Str(Node.Of(p).Value);
        internal static unsafe sbyte* GetCacheValue(IString* p) => GetValue(p);
        internal static unsafe void SetValue(IString* p, sbyte* value) => Node.Of(p).Set(new string(value), new string(value).Length <= GetMaxLength(p));
        internal static unsafe int GetMaxLength(IString* p) => (int?)Node.Of(p).X.Element("MaxLength") ?? int.MaxValue;
    }

    partial struct IInteger
    {
        internal static unsafe long GetValue(IInteger* p) => XmlConvert.ToInt64(Node.Of(p).Value);
        internal static unsafe long GetCacheValue(IInteger* p) => GetValue(p);
        internal static unsafe void SetValue(IInteger* p, long value) => Node.Of(p).Set(XmlConvert.ToString(value), value >= GetMin(p) && value <= GetMax(p)
            && (GetIncMode(p) != IncMode.IM_Step || (value - GetMin(p)) % GetInc(p) == 0)
            && (GetIncMode(p) != IncMode.IM_List || Node.Of(p).Listed(value)));
        internal static unsafe bool HasMin(IInteger* p) => Node.Of(p).X.Element("Min") != null;
        internal static unsafe bool HasMax(IInteger* p) => Node.Of(p).X.Element("Max") != null;
        internal static unsafe bool HasInc(IInteger* p) => Node.Of(p).X.Element("Inc") != null;
        internal static unsafe long GetMin(IInteger* p) => (long?)Node.Of(p).X.Element("Min") ?? long.MinValue;
        internal static unsafe long GetMax(IInteger* p) => (long?)Node.Of(p).X.Element("Max") ?? long.MaxValue;
        internal static unsafe IncMode GetIncMode(IInteger* p) => Node.Of(p).IncMode;
        internal static unsafe long GetInc(IInteger* p) => (long?)Node.Of(p).X.Element("Inc") ?? 1;
        internal static unsafe int GetNumberOfValidValues(IInteger* p) => Node.Of(p).X.Elements("ValidValue").Count();
        internal static unsafe long GetValidValue(IInteger* p, int index) => (long)Node.Of(p).X.Elements("ValidValue").ElementAt(index);
        internal static unsafe IntRepresentation GetRepresentation(IInteger* p) => Node.Of(p).Enum("Representation", "IR_", IntRepresentation.IR_PureNumber);
        internal static unsafe sbyte* GetUnit(IInteger* p) => NativeBlock.Str((string)Node.Of(p).X.Element("Unit"));
    }
}
