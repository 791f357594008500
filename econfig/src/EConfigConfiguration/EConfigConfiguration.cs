/*
 * Declares the typed configuration sections read through System.Configuration. FormSection holds a
 * default collection of Form entries keyed by name, plus Infomation and Config child elements;
 * HardwareSection holds Communication and Control child elements. Each element builds its
 * attributes as static ConfigurationProperty objects in a static constructor and returns that
 * collection from its Properties override. Its typed properties read and write the base indexer
 * with the same objects. LocationElement and SizeElement convert stored integer pairs to and from
 * System.Drawing Point and Size, which FormElement exposes directly as values.
 */
using System.Configuration;
using System;
using System.Drawing;

namespace EConfigConfiguration
{
    /// <summary>
    /// Stores a point as the required integer attributes x and y; GetPoint and SetPoint translate
    /// to and from System.Drawing.Point.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class LocationElement : System.Configuration.ConfigurationElement
    {
        /// <summary>
        /// Static, built once in the static constructor; every instance shares one collection, and
        /// the indexer lookups use the same objects that Properties returns.
        /// </summary>
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty lcx;
        private static System.Configuration.ConfigurationProperty lcy;
        static LocationElement()
        {
            // Both attributes are required and have no default value.
            lcx = new System.Configuration.ConfigurationProperty("x", typeof(int), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            lcy = new System.Configuration.ConfigurationProperty("y", typeof(int), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            
            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(lcx);
            prps.Add(lcy);
        }
        /// <summary>
        /// Reads and writes go through the base indexer keyed by the static property object; the
        /// cast to int relies on the attribute having been declared as int.
        /// </summary>
        public int X
        {
            get
            {
                return (int)base[lcx];
            }
            set
            {
                base[lcx] = value;
            }
        }
        public int Y
        {
            get
            {
                return (int)base[lcy];
            }
            set
            {
                base[lcy] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return LocationElement.prps;
            }
        }
        /// <summary>
        /// Copies both coordinates; the element keeps no link to the Point afterwards.
        /// </summary>
        public void SetPoint(System.Drawing.Point point)
        {
            this.X = point.X;
            this.Y = point.Y;
        }
        /// <summary>
        /// Returns a new Point on every call, so changing the result does not write back; SetPoint
        /// is the way to store a change.
        /// </summary>
        public System.Drawing.Point GetPoint()
        {
            System.Drawing.Point point;            
            point = new System.Drawing.Point(this.X, this.Y);
            return point;
        }
    }    
    /// <summary>
    /// Same pattern as LocationElement, for the width and height attributes, converting to
    /// System.Drawing.Size.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class SizeElement : System.Configuration.ConfigurationElement
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty wid;
        private static System.Configuration.ConfigurationProperty hig;
        static SizeElement()
        {
            wid = new System.Configuration.ConfigurationProperty("width", typeof(int), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            hig = new System.Configuration.ConfigurationProperty("height", typeof(int), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            
            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(wid);
            prps.Add(hig);
        }
        public int Width
        {
            get
            {
                return (int)base[wid];
            }
            set
            {
                base[wid] = value;
            }
        }
        public int Height
        {
            get
            {
                return (int)base[hig];
            }
            set
            {
                base[hig] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return SizeElement.prps;
            }
        }
        public void SetSize(System.Drawing.Size size)
        {
            this.Width = size.Width;
            this.Height = size.Height;
        }
        /// <summary>
        /// Builds a new Size on every call; edits to it are not stored until passed to SetSize.
        /// </summary>
        public System.Drawing.Size GetSize()
        {
            System.Drawing.Size size;
            size = new System.Drawing.Size(this.Width, this.Height);
            return size;
        }
    }
    /// <summary>
    /// One Form entry: the required name and visible attributes plus nested Location and Size
    /// elements. Name is also the key that FormElementCollection uses.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class FormElement : ConfigurationElement
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty nam;
        private static System.Configuration.ConfigurationProperty vis;
        private static System.Configuration.ConfigurationProperty loc;
        private static System.Configuration.ConfigurationProperty siz;
        static FormElement()
        {
            nam = new System.Configuration.ConfigurationProperty("name", typeof(string), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            vis = new System.Configuration.ConfigurationProperty("visible", typeof(bool), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            // Location and Size are nested child elements rather than attributes, read and written
            // under these capitalised element names.
            loc = new System.Configuration.ConfigurationProperty("Location", typeof(LocationElement), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            siz = new System.Configuration.ConfigurationProperty("Size", typeof(SizeElement), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);

            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(nam);
            prps.Add(vis);
            prps.Add(loc);
            prps.Add(siz);
        }
        public string Name
        {
            get
            {
                return (string)base[nam];
            }
            set
            {
                base[nam] = value;
            }
        }
        public bool Visible
        {
            get
            {
                return (bool)base[vis];
            }
            set
            {
                base[vis] = value;
            }
        }
        /// <summary>
        /// Exposed as a Point value. The getter builds a new Point from the child element, and the
        /// setter writes into the existing child, so assigning this property is the way to change
        /// the stored location.
        /// </summary>
        public System.Drawing.Point Location
        {
            get
            {
                return ((LocationElement)base[loc]).GetPoint();
            }
            set
            {
                ((LocationElement)(base[loc])).SetPoint(value);
            }
        }
        /// <summary>
        /// Works like Location: read a copy, and assign a whole Size to store a change.
        /// </summary>
        public System.Drawing.Size Size
        {
            get
            {
                return ((SizeElement)base[siz]).GetSize();
            }
            set
            {
                ((SizeElement)(base[siz])).SetSize(value);
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return FormElement.prps;
            }
        }
        /// <summary>
        /// Returning null replaces the base behaviour of raising a configuration error, so a Form
        /// that lacks a required attribute or child does not fail the load.
        /// </summary>
        protected override object OnRequiredPropertyNotFound(string name)
        {
            return null;
        }
    }
    /// <summary>
    /// Holds the Form entries of FormSection, keyed by their Name.
    /// </summary>
    public class FormElementCollection : System.Configuration.ConfigurationElementCollection
    {
        /// <summary>
        /// Entries of the collection are read and written as elements named Form.
        /// </summary>
        protected override System.String ElementName
        {
            get
            {
                return "Form";
            }
        }

        /// <summary>
        /// The collection declares no attributes of its own; a new empty collection is returned on
        /// every call.
        /// </summary>
        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return new System.Configuration.ConfigurationPropertyCollection();
            }
        }
        /// <summary>
        /// With BasicMap the entries appear directly as Form elements, without add, remove or clear
        /// directives.
        /// </summary>
        public override System.Configuration.ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return System.Configuration.ConfigurationElementCollectionType.BasicMap;
            }
        }
        /// <summary>
        /// Looks the entry up by its Name key; BaseGet returns null when no entry has that key.
        /// </summary>
        public FormElement this[System.String index]
        {
            get
            {
                return (FormElement)BaseGet(index);
            }
        }
        public FormElement this[int index]
        {
            get
            {
                return (FormElement)BaseGet(index);
            }
            // Removes whatever sits at that position first and then inserts the new element there,
            // so replacing an entry keeps the count unchanged.
            set
            {
                if ((BaseGet(index) != null))
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        protected override System.Configuration.ConfigurationElement CreateNewElement()
        {
            return new FormElement();
        }
        /// <summary>
        /// The key is the Name attribute; a null element gives a null key.
        /// </summary>
        protected override System.Object GetElementKey(System.Configuration.ConfigurationElement element)
        {
            System.Object o;
            if ((element != null))
            {
                o = ((FormElement)(element)).Name;
            }
            else
            {
                o = null;
            }
            return o;
        }
        /// <summary>
        /// Creates an entry with only Name set, so Visible, Location and Size stay unset until
        /// assigned.
        /// </summary>
        public void Add(System.String name)
        {
            FormElement cl = null;
            cl = new FormElement();
            cl.Name = name;
            this.Add(cl);
        }
        public void Add(FormElement item)
        {
            BaseAdd(item);
        }
        /// <summary>
        /// Looks the entry up by name, then removes it by the key GetElementKey takes from it.
        /// </summary>
        public void Remove(System.String name)
        {
            this.Remove(this[name]);
        }
        public void Remove(FormElement item)
        {
            BaseRemove(GetElementKey(item));
        }
        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }
        public void Clear()
        {
            BaseClear();
        }
    }
    /// <summary>
    /// Two boolean attributes: Auto defaults to true and Log to false.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class InfomationElement : System.Configuration.ConfigurationElement
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty aut;
        private static System.Configuration.ConfigurationProperty log;
        static InfomationElement()
        {
            aut = new System.Configuration.ConfigurationProperty("Auto", typeof(bool), true, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            log = new System.Configuration.ConfigurationProperty("Log", typeof(bool), false, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            
            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(aut);
            prps.Add(log);
        }
        public bool Log
        {
            get
            {
                return (bool)base[log];
            }
            set
            {
                base[log] = value;
            }
        }
        public bool Auto
        {
            get
            {
                return (bool)base[aut];
            }
            set
            {
                base[aut] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return InfomationElement.prps;
            }
        }
    }
    /// <summary>
    /// A single FilePath attribute whose declared default is an empty string.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class ConfigElement : System.Configuration.ConfigurationElement
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty pth;
        static ConfigElement()
        {
            pth = new System.Configuration.ConfigurationProperty("FilePath", typeof(string), "", System.Configuration.ConfigurationPropertyOptions.IsRequired);
            
            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(pth);
        }
        public string FilePath
        {
            get
            {
                return (string)base[pth];
            }
            set
            {
                base[pth] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return prps;
            }
        }
    }
    /// <summary>
    /// Section root for form layout, holding the default Form collection and the Infomation and
    /// Config child elements.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class FormSection : System.Configuration.ConfigurationSection
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty frms;
        private static System.Configuration.ConfigurationProperty inf;
        private static System.Configuration.ConfigurationProperty cfg;
        static FormSection()
        {
            // The empty name together with IsDefaultCollection lets Form elements sit directly
            // inside the section element rather than inside a named wrapper element.
            frms = new System.Configuration.ConfigurationProperty("", typeof(FormElementCollection), null, System.Configuration.ConfigurationPropertyOptions.IsDefaultCollection | System.Configuration.ConfigurationPropertyOptions.IsRequired);
            inf = new System.Configuration.ConfigurationProperty("Infomation", typeof(InfomationElement), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            cfg = new System.Configuration.ConfigurationProperty("Config", typeof(ConfigElement), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);

            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(frms);
            prps.Add(inf);
            prps.Add(cfg);
        }
        
        /// <summary>
        /// Has no setter; entries change through the collection's own Add, Remove and indexer.
        /// </summary>
        public FormElementCollection Forms
        {
            get
            {
                return (FormElementCollection)base[frms];
            }
        }
        public InfomationElement Infomation
        {
            get
            {
                return (InfomationElement)base[inf];
            }
            set
            {
                base[inf] = value;
            }
        }
        public ConfigElement Config
        {
            get
            {
                return (ConfigElement)base[cfg];
            }
            set
            {
                base[cfg] = value;
            }
        }
                
        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return prps;
            }
        }
    }
    /// <summary>
    /// Two integer attributes: id defaults to 0 and bps to 115200.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class CommunicationElement : System.Configuration.ConfigurationElement
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty bps;
        private static System.Configuration.ConfigurationProperty id;
        static CommunicationElement()
        {
            id = new System.Configuration.ConfigurationProperty("id", typeof(int), 0, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            bps = new System.Configuration.ConfigurationProperty("bps", typeof(int), 115200, System.Configuration.ConfigurationPropertyOptions.IsRequired);

            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(id);
             prps.Add(bps);
        }
        public int ID
        {
            get
            {
                return (int)base[id];
            }
            set
            {
                base[id] = value;
            }
        }
        public int BPS
        {
            get
            {
                return (int)base[bps];
            }
            set
            {
                base[bps] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return prps;
            }
        }
    }
    /// <summary>
    /// Two attributes: the integer ppr defaults to 500, and the string select defaults to an empty
    /// string.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class ControlElement : System.Configuration.ConfigurationElement
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty ppr;
        private static System.Configuration.ConfigurationProperty sel;
        static ControlElement()
        {
            ppr = new System.Configuration.ConfigurationProperty("ppr", typeof(int), 500, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            sel = new System.Configuration.ConfigurationProperty("select", typeof(string), "", System.Configuration.ConfigurationPropertyOptions.IsRequired);

            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(ppr);
            prps.Add(sel);
        }
        public int PPR
        {
            get
            {
                return (int)base[ppr];
            }
            set
            {
                base[ppr] = value;
            }
        }
        public string Select
        {
            get
            {
                return (string)base[sel];
            }
            set
            {
                base[sel] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return prps;
            }
        }
    }
    /// <summary>
    /// Section root for hardware settings, built like FormSection but with only the Communication
    /// and Control child elements and no collection.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class HardwareSection : System.Configuration.ConfigurationSection
    {
        private static System.Configuration.ConfigurationPropertyCollection prps;
        private static System.Configuration.ConfigurationProperty com;
        private static System.Configuration.ConfigurationProperty ctl;
        static HardwareSection()
        {
            com = new System.Configuration.ConfigurationProperty("Communication", typeof(CommunicationElement), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);
            ctl = new System.Configuration.ConfigurationProperty("Control", typeof(ControlElement), null, System.Configuration.ConfigurationPropertyOptions.IsRequired);

            prps = new System.Configuration.ConfigurationPropertyCollection();
            prps.Add(com);
            prps.Add(ctl);
        }
        
        /// <summary>
        /// The setter swaps in a whole CommunicationElement; changing ID or BPS on the returned
        /// element edits the one the section holds.
        /// </summary>
        public CommunicationElement Communication
        {
            get
            {
                return (CommunicationElement)base[com];
            }
            set
            {
                base[com] = value;
            }
        }
        public ControlElement Control
        {
            get
            {
                return (ControlElement)base[ctl];
            }
            set
            {
                base[ctl] = value;
            }
        }

        protected override System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                return prps;
            }
        }
    }
}
