/*
 * Models terminal communication settings as a tree of objects that notify on change, and turns
 * that tree into an XML document of name/value items. TDAProxy owns one Config and one Comm, and
 * Comm owns Ethernet, Serial, Tailgate and Bluetooth settings objects. Every object in the tree
 * loads its defaults when it is constructed. Each setter raises PropertyChanged only on the object
 * that owns the property, so a listener must subscribe to each nested object it cares about. ToXml
 * creates a writer and calls GetXml, which walks the tree from the top down: each level wraps its
 * children in one element and writes its own values through WriteTdaXmlItem.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace RbaCommunicationConfiguration
{
    /// <summary>
    /// Root of the settings tree. Its own PropertyChanged fires only when the Configuration or
    /// Communication reference is replaced. It does not fire when a value inside either child
    /// changes, because child events are not forwarded here.
    /// </summary>
    internal class TDAProxy : INotifyPropertyChanged
    {
        /// <summary>
        /// Set in the constructor. GetXml and SetDefaultValues call into it without a null check,
        /// so it must not be assigned null before either is used.
        /// </summary>
        private Config configuration;
        /// <summary>
        /// Same rule as the configuration field: it is created in the constructor and is
        /// dereferenced unchecked by GetXml and SetDefaultValues.
        /// </summary>
        private Comm communication;

        /// <summary>
        /// Writes XML Item data to the XmlWriter
        /// </summary>
        /// <param name="xw">XmlWriter to write to</param>
        /// <param name="itemName">Name of the item</param>
        /// <param name="itemValue">Value of the item</param>
        internal static void WriteTdaXmlItem(XmlWriter xw, string itemName, string itemValue)
        {
            // A null writer makes the call do nothing rather than throw. Every GetXml in the tree
            // uses the same guard, so a null writer gives no output and no exception at any level.
            if (xw == null)    // Writer is invalid so return
                return;

            // Each setting becomes one empty Item element with a name and a value attribute, for
            // example name IPPORT and value 12000. The name is the literal key passed by the
            // caller and is not derived from a property name, so renaming a property leaves the
            // output unchanged.
            xw.WriteStartElement("Item");
            xw.WriteAttributeString("name", itemName);
            xw.WriteAttributeString("value", itemValue);
            xw.WriteEndElement();
        }


        #region PROPERTIES

        #region Properties - Get Set

        /// <summary>
        /// Replacing the whole Config raises PropertyChanged here for "Configuration". Handlers
        /// attached to the previous Config's own event stay on that old object and do not move to
        /// the new one.
        /// </summary>
        public Config Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                configuration = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Same as Configuration: a new Comm raises "Communication" here, and handlers on the old
        /// Comm and its nested settings stay with the old objects.
        /// </summary>
        public Comm Communication
        {
            get
            {
                return communication;
            }
            set
            {
                communication = value;
                NotifyPropertyChanged();
            }
        }

        #endregion Properties - Get Set

        #region INotify 'framwork'

        // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
        // https://msdn.microsoft.com/en-us/library/ms743695.aspx

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, for example "Communication", so
        /// setters pass no argument. The event fires on every assignment, even when the new value
        /// equals the old one.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            try
            {
                // The null-conditional call skips raising when nothing is subscribed. Any
                // exception from a handler is caught and dropped, so the field assignment already
                // made stays in place and the setter returns normally.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch
            {
            }
        }
        #endregion INotify 'framwork'

        #endregion PROPERTIES

        #region METHODS
        // Constructor
        public TDAProxy()
        {
            // Constructing Config and Comm already loads their defaults, and Comm builds its four
            // nested objects, so the whole tree exists before SetDefaultValues runs. Events raised
            // here reach no one, because no subscriber can exist yet.
            Configuration = new Config();
            Communication = new Comm();

            // Applies the same defaults again through the public reset path, which a caller can
            // also invoke later to return every value to its starting state.
            SetDefaultValues();
        }

        /// <summary>
        /// SetDefaultValues - Sets the default values
        /// These are the values that Telium uses at factory or after calling desParam(-2)
        /// </summary>
        public void SetDefaultValues()
        {
            // Resets values in place on the existing child objects rather than creating new ones.
            // Subscribers on Config, Comm and the nested settings therefore keep receiving events,
            // one per reset property.
            Configuration.SetDefaultValues();
            Communication.SetDefaultValues();
        }

        /// <summary>
        /// GetXml - Parameters to create xml file for TDA
        /// </summary>
        /// <param name="xw"></param>
        internal void GetXml(XmlWriter xw)
        {
            if (xw == null)
                return;

            // Output nests as APP, then Configuration, then Comm holding Ethernet, Serial,
            // Tailgate and Bluetooth in that order. The call order here and in each child's GetXml
            // fixes the element order in the document.
            xw.WriteStartElement("APP");
            Configuration.GetXml(xw);
            Communication.GetXml(xw);
            xw.WriteEndElement();
        }

        /// <summary>
        /// ToXml - Returns the string of parameters to create xml file for TDA
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            // The declaration is written by hand because the writer is told to omit its own. It
            // ends with CRLF so that the root element starts on the next line, and it carries no
            // encoding attribute.
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?>\r\n");
            // Indent puts each element on its own indented line. Because OmitXmlDeclaration is
            // set, WriteStartDocument below adds no text, so only the hand-written declaration
            // appears.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Encoding = Encoding.UTF8,
                Indent = true
            };

            // The writer appends to sb, which already holds the declaration, so the XML follows it
            // directly.
            XmlWriter w = XmlWriter.Create(sb, settings);
            w.WriteStartDocument();

            GetXml(w);

            // WriteEndDocument closes any elements still open, and Flush then Close push the
            // buffered text into sb. Reading sb before this point could return a partial document.
            w.WriteEndDocument();
            w.Flush();
            w.Close();

            // With all defaults, the result is the declaration line, then APP, then Configuration
            // whose first Item is DOWNLOADTYPE holding the converted download type, then
            // EFTDOWNLOAD with value 0.
            return sb.ToString();
        }
        #endregion METHODS

        /// <summary>
        /// General terminal parameters. Each field is written as one Item inside a Configuration
        /// element: enums are converted through GetTdaValue, ints through ToString, and strings go
        /// out as stored.
        /// </summary>
        public class Config : INotifyPropertyChanged
        {
            private DownloadTypeValues downloadType;
            private int eftDownload;
            private int eftError;
            /// <summary>
            /// Version strings are stored and written verbatim. The code does not enforce the
            /// four-character shape of the default, so any text, including an empty one, goes to
            /// the output.
            /// </summary>
            private string eftLVersion;
            private string eftPVersion;
            private string rkiVersion;
            private string manufacturerId;
            private string productId;
            private CommunicationTypeValues communicationType;

            public DownloadTypeValues DownloadType
            {
                get
                {
                    return downloadType;
                }
                set
                {
                    downloadType = value;
                    NotifyPropertyChanged();
                }
            }

            public int EftDownload
            {
                get
                {
                    return eftDownload;
                }
                set
                {
                    eftDownload = value;
                    NotifyPropertyChanged();
                }
            }

            public int EftError
            {
                get
                {
                    return eftError;
                }
                set
                {
                    eftError = value;
                    NotifyPropertyChanged();
                }
            }

            public string EftLVersion
            {
                get
                {
                    return eftLVersion;
                }
                set
                {
                    eftLVersion = value;
                    NotifyPropertyChanged();
                }
            }

            public string EftPVersion
            {
                get
                {
                    return eftPVersion;
                }
                set
                {
                    eftPVersion = value;
                    NotifyPropertyChanged();
                }
            }

            public string RkiVersion
            {
                get
                {
                    return rkiVersion;
                }
                set
                {
                    rkiVersion = value;
                    NotifyPropertyChanged();
                }
            }

            public string ManufacturerId
            {
                get
                {
                    return manufacturerId;
                }
                set
                {
                    manufacturerId = value;
                    NotifyPropertyChanged();
                }
            }

            public string ProductId
            {
                get
                {
                    return productId;
                }
                set
                {
                    productId = value;
                    NotifyPropertyChanged();
                }
            }

            public CommunicationTypeValues CommunicationType
            {
                get
                {
                    return communicationType;
                }
                set
                {
                    communicationType = value;
                    NotifyPropertyChanged();
                }
            }

            // Constructor
            public Config()
            {
                // Loading defaults here means a new Config never writes null strings. TDAProxy
                // then calls SetDefaultValues once more, which sets the same values.
                SetDefaultValues();
            }

            #region INotify 'framwork'

            // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
            // https://msdn.microsoft.com/en-us/library/ms743695.aspx

            public event PropertyChangedEventHandler PropertyChanged;

            private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
            {
                try
                {
                    // Raises the event only when something is subscribed, and drops any handler
                    // exception so the setter still completes.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }
                catch
                {
                }
            }
            #endregion INotify 'framwork'

            /// <summary>
            /// Members are numbered 0, 1 and 2 in declaration order, and the Description strings
            /// repeat those numbers. Serialization goes through GetTdaValue, so the DOWNLOADTYPE
            /// text depends on how that method handles these members.
            /// </summary>
            public enum DownloadTypeValues
            {
                [Description("0")]
                EFT = 0,
                [Description("1")]
                ingeState,
                [Description("2")]
                PINPadAgent,

            }

            /// <summary>
            /// Members take the values 0 through 7 in order. The TdaValue text is what goes into
            /// the output and can differ from the member name: USB_HID carries USB-HID and
            /// MagicBoxSerial carries Serial(MB). Inserting a member in the middle shifts the
            /// numbers of every member after it.
            /// </summary>
            public enum CommunicationTypeValues
            {
                [TdaValue("Default")]
                Default = 0,
                [TdaValue("Ethernet")]
                Ethernet,
                [TdaValue("Serial")]
                Serial,
                [TdaValue("USB-HID")]
                USB_HID,
                [TdaValue("USB-CDC")]
                USB_CDC,
                [TdaValue("Tailgate")]
                Tailgate,
                [TdaValue("Bluetooth")]
                Bluetooth,
                [TdaValue("Serial(MB)")]
                MagicBoxSerial,
            }
            /// <summary>
            /// SetDefaultValues
            /// 
            /// These are the values that the 'terminal' uses at factory, and is what does a 'TerminalReset' does.
            /// </summary>
            public void SetDefaultValues()
            {
                // Each assignment raises its own PropertyChanged, so one reset sends nine
                // notifications on this object, one per property.
                DownloadType = DownloadTypeValues.EFT;
                EftDownload = 0;
                EftError = 0;
                EftLVersion = "0000";
                EftPVersion = "0000";
                RkiVersion = "0000";
                ManufacturerId = "INGNAR";
                // An empty ProductId is still written, as an Item with an empty value attribute;
                // it is not left out.
                ProductId = "";
                CommunicationType = CommunicationTypeValues.Default;
            }

            internal void GetXml(XmlWriter xw)
            {
                if (xw == null)
                    return;

                xw.WriteStartElement("Configuration");
                // Item names are fixed keys, and the key, not the property name, is what appears
                // in the output. MANUFACTUREID, for example, is spelled differently from the
                // ManufacturerId property.
                TDAProxy.WriteTdaXmlItem(xw, "DOWNLOADTYPE", DownloadType.GetTdaValue());
                TDAProxy.WriteTdaXmlItem(xw, "EFTDOWNLOAD", EftDownload.ToString());
                TDAProxy.WriteTdaXmlItem(xw, "EFTERROR", EftError.ToString());
                TDAProxy.WriteTdaXmlItem(xw, "EFTLVERSION", EftLVersion);
                TDAProxy.WriteTdaXmlItem(xw, "EFTPVERSION", EftPVersion);
                TDAProxy.WriteTdaXmlItem(xw, "RKIVERSION", RkiVersion);
                TDAProxy.WriteTdaXmlItem(xw, "MANUFACTUREID", ManufacturerId);
                TDAProxy.WriteTdaXmlItem(xw, "PRODUCTID", ProductId);
                TDAProxy.WriteTdaXmlItem(xw, "COMMTYPE", CommunicationType.GetTdaValue());
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Groups the four transport settings objects. Like TDAProxy, it raises PropertyChanged
        /// only when one of the four references is replaced, not when a value inside one of them
        /// changes.
        /// </summary>
        public class Comm : INotifyPropertyChanged
        {
            private EthernetSettings ethernet;
            private SerialSettings serial;
            private TailgateSettings tailgate;
            private BluetoothSettings bluetooth;

            #region PROPERTIES
            #region Properties - Get Set


            /// <summary>
            /// Assigning a new EthernetSettings swaps the object that GetXml will serialize.
            /// Handlers on the old object are not moved over.
            /// </summary>
            public EthernetSettings Ethernet
            {
                get
                {
                    return ethernet;
                }
                set
                {
                    ethernet = value;
                    NotifyPropertyChanged();
                }
            }
            public SerialSettings Serial
            {
                get
                {
                    return serial;
                }
                set
                {
                    serial = value;
                    NotifyPropertyChanged();
                }
            }

            public TailgateSettings Tailgate
            {
                get
                {
                    return tailgate;
                }
                set
                {
                    tailgate = value;
                    NotifyPropertyChanged();
                }
            }

            public BluetoothSettings Bluetooth
            {
                get
                {
                    return bluetooth;
                }
                set
                {
                    bluetooth = value;
                    NotifyPropertyChanged();
                }
            }
            #endregion Properties - Get Set


            #region INotify 'framwork'

            // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
            // https://msdn.microsoft.com/en-us/library/ms743695.aspx

            public event PropertyChangedEventHandler PropertyChanged;

            private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
            {
                try
                {
                    // Same pattern as the other classes: there is no event when nothing is
                    // subscribed, and a handler exception is swallowed.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                }
                catch
                {
                }
            }
            #endregion INotify 'framwork'

            #endregion PROPERTIES

            // Constructor
            public Comm()
            {
                // All four objects must exist before SetDefaultValues, which calls into each of
                // them without a null check. Each constructor here has already loaded its own
                // defaults.
                Ethernet = new EthernetSettings();
                Serial = new SerialSettings();
                Tailgate = new TailgateSettings();
                Bluetooth = new BluetoothSettings();
                SetDefaultValues();
            }

            /// <summary>
            /// SetDefaultValues
            /// 
            /// These are the values that the 'terminal' uses at factory, and is what does a 'TerminalReset' does.
            /// </summary>
            public void SetDefaultValues()
            {
                // Resets each nested object in place, in the same order that GetXml writes them.
                Ethernet.SetDefaultValues();
                Serial.SetDefaultValues();
                Tailgate.SetDefaultValues();
                Bluetooth.SetDefaultValues();
            }

            /// <summary>
            /// GetXml - Parameters to create xml file for TDA
            /// </summary>
            /// <param name="xw"></param>
            public void GetXml(XmlWriter xw)
            {
                if (xw == null)
                    return;

                // All four transport sections are always written, whatever CommunicationType is
                // selected in Config.
                xw.WriteStartElement("Comm");
                Ethernet.GetXml(xw);
                Serial.GetXml(xw);
                Tailgate.GetXml(xw);
                Bluetooth.GetXml(xw);
                xw.WriteEndElement();
            }

            /// <summary>
            /// Network settings. Booleans are written as 1 or 0, with two exceptions:
            /// DisplayIpAddressOnSplashScreen is written YES or NO, and IsEthernetClient is
            /// inverted on output under the SERVER key.
            /// </summary>
            public class EthernetSettings : INotifyPropertyChanged
            {
                private bool useTeliumManagerSettings;            //TMUPDATED - Use "teaddr.cfg" & "teport.cfg"
                private bool useDhcp;                                 //IPDHCP - Flag telling TMS option for DHCP
                private int ipPort;                              //IPPORT
                private string ipAddress;               //IPADDRESS
                private int hostIpPort;                         //HOSTIPPORT
                private string hostIpAddress;           //HOSTIPADDRESS
                private string subnetMask;              //IPSUBMASK
                private string gateway;                 //IPGATEWAY
                private string dns1;                    //IPDNS1
                private string dns2;                    //IPDNS2
                private bool isEthernetClient;          // True is client, false is server
                private bool displayIpAddressOnSplashScreen;
                private bool useSsl;
                /// <summary>
                /// Written as a plain integer under RETRYINTERVAL. The code attaches no unit or
                /// range to it.
                /// </summary>
                private int reconnectRetryInterval;

                #region PROPERTIES

                #region Properties - Get Set
                /// <summary>
                /// UseTeliumManagerSettings - Use "teaddr.cfg" & "teport.cfg" (FALSE) for addresses or use Telium Manager (TRUE)
                /// </summary>
                public bool UseTeliumManagerSettings
                {
                    get
                    {
                        return useTeliumManagerSettings;
                    }

                    set
                    {
                        useTeliumManagerSettings = value;
                        NotifyPropertyChanged();
                    }
                }

                /// <summary>
                /// UseDhcp - Flag telling TMS option for DHCP
                /// </summary>
                public bool UseDhcp
                {
                    get
                    {
                        return useDhcp;
                    }

                    set
                    {
                        useDhcp = value;
                        NotifyPropertyChanged();
                    }
                }

                /// <summary>
                /// Stored as an int with no range check. Any value, including zero or a negative
                /// number, is written out as is.
                /// </summary>
                public int IpPort
                {
                    get
                    {
                        return ipPort;
                    }

                    set
                    {
                        ipPort = value;
                        NotifyPropertyChanged();
                    }
                }

                public string IpAddress
                {
                    get
                    {
                        return ipAddress;
                    }

                    set
                    {
                        ipAddress = value;
                        NotifyPropertyChanged();
                    }
                }

                public int HostIpPort
                {
                    get
                    {
                        return hostIpPort;
                    }

                    set
                    {
                        hostIpPort = value;
                        NotifyPropertyChanged();
                    }
                }

                /// <summary>
                /// Also free text, written under HOSTIPADDRESS. It is paired with HostIpPort, which
                /// is likewise an unchecked int.
                /// </summary>
                public string HostIpAddress
                {
                    get
                    {
                        return hostIpAddress;
                    }

                    set
                    {
                        hostIpAddress = value;
                        NotifyPropertyChanged();
                    }
                }


                /// <summary>
                /// Free text like the addresses. Nothing checks that the mask, gateway or DNS
                /// entries are consistent with IpAddress or with UseDhcp.
                /// </summary>
                public string SubnetMask
                {
                    get
                    {
                        return subnetMask;
                    }

                    set
                    {
                        subnetMask = value;
                        NotifyPropertyChanged();
                    }
                }

                public string Gateway
                {
                    get
                    {
                        return gateway;
                    }

                    set
                    {
                        gateway = value;
                        NotifyPropertyChanged();
                    }
                }

                public string Dns1
                {
                    get
                    {
                        return dns1;
                    }

                    set
                    {
                        dns1 = value;
                        NotifyPropertyChanged();
                    }
                }

                public string Dns2
                {
                    get
                    {
                        return dns2;
                    }

                    set
                    {
                        dns2 = value;
                        NotifyPropertyChanged();
                    }
                }

                public bool IsEthernetClient
                {
                    get
                    {
                        return isEthernetClient;
                    }
                    set
                    {
                        isEthernetClient = value;
                        NotifyPropertyChanged();
                    }
                }

                public bool DisplayIpAddressOnSplashScreen
                {
                    get
                    {
                        return displayIpAddressOnSplashScreen;
                    }
                    set
                    {
                        displayIpAddressOnSplashScreen = value;
                        NotifyPropertyChanged();
                    }
                }

                public bool UseSsl
                {
                    get
                    {
                        return useSsl;
                    }

                    set
                    {
                        useSsl = value;
                        NotifyPropertyChanged();
                    }
                }

                public int ReconnectRetryInterval
                {
                    get
                    {
                        return reconnectRetryInterval;
                    }

                    set
                    {
                        reconnectRetryInterval = value;
                        NotifyPropertyChanged();
                    }
                }
                #endregion Properties - Get Set


                #region INotify 'framwork'

                // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
                // https://msdn.microsoft.com/en-us/library/ms743695.aspx

                public event PropertyChangedEventHandler PropertyChanged;

                private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
                {
                    try
                    {
                        // Raises only when something is subscribed, and discards any handler
                        // exception so the assignment still stands.
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                    }
                    catch
                    {
                    }
                }
                #endregion INotify 'framwork'

                #endregion PROPERTIES

                // Constructor
                public EthernetSettings()
                {
                    // Loads defaults at once, so every string property is non-null from
                    // construction onward.
                    SetDefaultValues();
                }

                /// <summary>
                /// SetDefaultValues
                /// 
                /// These are the values that the 'terminal' uses at factory, and is what does a 'TerminalReset' does.
                /// </summary>
                public void SetDefaultValues()
                {
                    // With these defaults the output has TMUPDATED 1, IPDHCP 0, SERVER 1 (because
                    // IsEthernetClient is false), IPDISPLAYINFO YES, SSLMODE 0 and RETRYINTERVAL
                    // 5000.
                    UseTeliumManagerSettings = true;
                    UseDhcp = false;
                    IpPort = 12000;
                    IpAddress = "000.000.000.000";
                    HostIpPort = 6000;
                    HostIpAddress = "000.000.000.000";
                    SubnetMask = "255.255.255.000";
                    Gateway = "000.000.000.000";
                    Dns1 = "000.000.000.000";
                    Dns2 = "000.000.000.000";
                    IsEthernetClient = false;
                    DisplayIpAddressOnSplashScreen = true;
                    UseSsl = false;
                    ReconnectRetryInterval = 5000;
                }

                /// <summary>
                /// GetXml - Parameters to create xml file for TDA
                /// </summary>
                /// <param name="xw"></param>
                internal void GetXml(XmlWriter xw)
                {
                    if (xw == null)
                        return;

                    xw.WriteStartElement("Ethernet");
                    // Each ternary maps a bool to its output text. Here true becomes 1 and false
                    // becomes 0.
                    TDAProxy.WriteTdaXmlItem(xw, "TMUPDATED", UseTeliumManagerSettings ? "1" : "0");
                    TDAProxy.WriteTdaXmlItem(xw, "IPDHCP", UseDhcp ? "1" : "0");
                    // Ints are converted with ToString, so an IpPort of 12000 becomes the text
                    // 12000.
                    TDAProxy.WriteTdaXmlItem(xw, "IPPORT", IpPort.ToString());
                    TDAProxy.WriteTdaXmlItem(xw, "IPADDRESS", IpAddress);
                    TDAProxy.WriteTdaXmlItem(xw, "HOSTIPPORT", HostIpPort.ToString());
                    TDAProxy.WriteTdaXmlItem(xw, "HOSTIPADDRESS", HostIpAddress);
                    TDAProxy.WriteTdaXmlItem(xw, "IPSUBMASK", SubnetMask);
                    TDAProxy.WriteTdaXmlItem(xw, "IPGATEWAY", Gateway);
                    TDAProxy.WriteTdaXmlItem(xw, "IPDNS1", Dns1);
                    TDAProxy.WriteTdaXmlItem(xw, "IPDNS2", Dns2);
                    // SERVER is the inverse of IsEthernetClient: a client (true) writes 0 and a
                    // server (false) writes 1.
                    TDAProxy.WriteTdaXmlItem(xw, "SERVER", IsEthernetClient ? "0" : "1");
                    // This key uses YES and NO instead of 1 and 0.
                    TDAProxy.WriteTdaXmlItem(xw, "IPDISPLAYINFO", DisplayIpAddressOnSplashScreen ? "YES" : "NO");
                    TDAProxy.WriteTdaXmlItem(xw, "SSLMODE", UseSsl ? "1" : "0");
                    TDAProxy.WriteTdaXmlItem(xw, "RETRYINTERVAL", ReconnectRetryInterval.ToString());

                    xw.WriteEndElement();
                }
            }

            /// <summary>
            /// Serial line settings, each held as an enum and written through GetTdaValue, so only
            /// enum members can be expressed. Items are written in the order baud rate, stop bits,
            /// data bits, parity, flow control.
            /// </summary>
            public class SerialSettings : INotifyPropertyChanged
            {
                private BaudRateValues baudRate;
                private StopBitsValues stopBits;
                private DataBitsValues dataBits;
                private ParityValues parity;
                private FlowControlValues flowControl;

                #region PROPERTIES

                #region Properties - Get Set

                public BaudRateValues BaudRate
                {
                    get
                    {
                        return baudRate;
                    }

                    set
                    {
                        baudRate = value;
                        NotifyPropertyChanged();
                    }
                }

                public StopBitsValues StopBits
                {
                    get
                    {
                        return stopBits;
                    }

                    set
                    {
                        stopBits = value;
                        NotifyPropertyChanged();
                    }
                }

                public DataBitsValues DataBits
                {
                    get
                    {
                        return dataBits;
                    }

                    set
                    {
                        dataBits = value;
                        NotifyPropertyChanged();
                    }
                }

                public ParityValues Parity
                {
                    get
                    {
                        return parity;
                    }

                    set
                    {
                        parity = value;
                        NotifyPropertyChanged();
                    }
                }

                public FlowControlValues FlowControl
                {
                    get
                    {
                        return flowControl;
                    }

                    set
                    {
                        flowControl = value;
                        NotifyPropertyChanged();
                    }
                }
                #endregion Properties - Get Set


                #region INotify 'framwork'

                // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
                // https://msdn.microsoft.com/en-us/library/ms743695.aspx

                public event PropertyChangedEventHandler PropertyChanged;

                private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
                {
                    try
                    {
                        // Raises only when something is subscribed, and drops handler exceptions.
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                    }
                    catch
                    {
                    }
                }
                #endregion INotify 'framwork'

                #endregion PROPERTIES

                // Constructor
                public SerialSettings()
                {
                    // Loads defaults immediately, so the enum fields hold defined members from
                    // construction onward instead of their zero start values.
                    SetDefaultValues();
                }

                /// <summary>
                /// None is 0 and Hardware is 1. Each member has a Display label and a separate
                /// TdaValue output string; for example, Hardware is shown as Hardware but written
                /// as HARD.
                /// </summary>
                public enum FlowControlValues
                {
                    [Display("None")]
                    [TdaValue("NONE")]
                    None,
                    [Display("Hardware")]
                    [TdaValue("HARD")]
                    Hardware,
                }

                /// <summary>
                /// None, Odd and Even take 0, 1 and 2. As with flow control, the output strings are
                /// upper case while the Display labels are not.
                /// </summary>
                public enum ParityValues
                {
                    [Display("None")]
                    [TdaValue("NONE")]
                    None,
                    [Display("Odd")]
                    [TdaValue("ODD")]
                    Odd,
                    [Display("Even")]
                    [TdaValue("EVEN")]
                    Even,
                }

                /// <summary>
                /// Each member's numeric value is the rate itself, so (int)BaudRateValues.br9600 is
                /// 9600. The values are not contiguous and 0 is not a member, so casting an
                /// arbitrary int can give an undefined value.
                /// </summary>
                public enum BaudRateValues
                {
                    [TdaValue("115200")]
                    br115200 = 115200,
                    [TdaValue("57600")]
                    br57600 = 57600,
                    [TdaValue("38400")]
                    br38400 = 38400,
                    [TdaValue("19200")]
                    br19200 = 19200,
                    [TdaValue("9600")]
                    br9600 = 9600,
                }

                /// <summary>
                /// One is set to 1, so Two becomes 2 and the numeric value equals the number of
                /// stop bits. A zero-initialized field holds no defined member.
                /// </summary>
                public enum StopBitsValues
                {
                    [TdaValue("1")]
                    One = 1,
                    [TdaValue("2")]
                    Two,
                }

                /// <summary>
                /// Seven is set to 7, so Eight becomes 8 and the numeric value equals the data bit
                /// count. As with stop bits, 0 is not a member.
                /// </summary>
                public enum DataBitsValues
                {
                    [TdaValue("7")]
                    Seven = 7,
                    [TdaValue("8")]
                    Eight,
                }

                /// <summary>
                /// SetDefaultValues
                /// 
                /// These are the values that the 'terminal' uses at factory, and is what does a 'TerminalReset' does.
                /// </summary>
                public void SetDefaultValues()
                {
                    // These assignments give BaudRate, StopBits and DataBits defined members,
                    // replacing the 0 their fields start with.
                    BaudRate = BaudRateValues.br115200;
                    StopBits = StopBitsValues.One;
                    DataBits = DataBitsValues.Eight;
                    Parity = ParityValues.None;
                    FlowControl = FlowControlValues.None;
                }

                /// <summary>
                /// GetXml - Parameters to create xml file for TDA
                /// </summary>
                /// <param name="xw"></param>
                internal void GetXml(XmlWriter xw)
                {
                    if (xw == null)
                        return;

                    xw.WriteStartElement("Serial");
                    // Key names differ from property names: StopBits is written as STOPBIT and
                    // DataBits as BITSPERBYTE.
                    TDAProxy.WriteTdaXmlItem(xw, "BAUDRATE", BaudRate.GetTdaValue());
                    TDAProxy.WriteTdaXmlItem(xw, "STOPBIT", StopBits.GetTdaValue());
                    TDAProxy.WriteTdaXmlItem(xw, "BITSPERBYTE", DataBits.GetTdaValue());
                    TDAProxy.WriteTdaXmlItem(xw, "PARITY", Parity.GetTdaValue());
                    TDAProxy.WriteTdaXmlItem(xw, "FLOWCONTROL", FlowControl.GetTdaValue());
                    xw.WriteEndElement();
                }
            }

            /// <summary>
            /// Holds one address chosen from AddressValues, written as a single TGADDRESS item
            /// inside a Tailgate element.
            /// </summary>
            public class TailgateSettings : INotifyPropertyChanged
            {
                private AddressValues address;

                public AddressValues Address
                {
                    get
                    {
                        return address;
                    }

                    set
                    {
                        address = value;
                        NotifyPropertyChanged();
                    }
                }

                // Constructor
                public TailgateSettings()
                {
                    SetDefaultValues();
                }

                /// <summary>
                /// Each member's value is the address number itself, given in hex; SixtyFourH is
                /// 0x64, or 100 decimal. Its TdaValue is that hex number followed by h. Only these
                /// four addresses can be expressed, because 0x66 and 0x67 have no member.
                /// </summary>
                public enum AddressValues
                {
                    [TdaValue("64h")]
                    SixtyFourH = 0x64,
                    [TdaValue("65h")]
                    SixtyFiveH = 0x65,
                    [TdaValue("68h")]
                    SixtyEightH = 0x68,
                    [TdaValue("69h")]
                    SixtyNineH = 0x69

                }

                #region INotify 'framwork'

                // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
                // https://msdn.microsoft.com/en-us/library/ms743695.aspx

                public event PropertyChangedEventHandler PropertyChanged;

                private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
                {
                    try
                    {
                        // Raises only when something is subscribed, and swallows handler
                        // exceptions.
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                    }
                    catch
                    {
                    }
                }
                #endregion INotify 'framwork'

                /// <summary>
                /// SetDefaultValues
                /// 
                /// These are the values that the 'terminal' uses at factory, and is what does a 'TerminalReset' does.
                /// </summary>
                public void SetDefaultValues()
                {
                    // The field starts at 0, which is not a member, so this constructor-time
                    // assignment is what gives Address a valid value.
                    Address = AddressValues.SixtyFourH;
                }

                /// <summary>
                /// GetXml - Parameters to create xml file for TDA
                /// </summary>
                /// <param name="xw"></param>
                internal void GetXml(XmlWriter xw)
                {
                    if (xw == null)
                        return;

                    xw.WriteStartElement("Tailgate");
                    // The only item in this section. Its value is the converted address text, for
                    // example 64h for the default.
                    TDAProxy.WriteTdaXmlItem(xw, "TGADDRESS", Address.GetTdaValue());

                    xw.WriteEndElement();
                }
            }
            /// <summary>
            /// Bluetooth options stored as free text. Unlike the other sections, nothing restricts
            /// their values, and whatever string is set is written verbatim.
            /// </summary>
            public class BluetoothSettings : INotifyPropertyChanged
            {
                private string mode;
                private string pairingState;
                private string pairingPin;

                public string Mode
                {
                    get
                    {
                        return mode;
                    }

                    set
                    {
                        mode = value;
                        NotifyPropertyChanged();
                    }
                }

                public string PairingState
                {
                    get
                    {
                        return pairingState;
                    }
                    set
                    {
                        pairingState = value;
                        NotifyPropertyChanged();
                    }
                }

                public string PairingPin
                {
                    get
                    {
                        return pairingPin;
                    }
                    set
                    {
                        pairingPin = value;
                        NotifyPropertyChanged();
                    }
                }

                // Constructor
                public BluetoothSettings()
                {
                    SetDefaultValues();
                }

                #region INotify 'framwork'

                // http://www.codeproject.com/Articles/31971/Understanding-INotifyPropertyChanged-Part-One
                // https://msdn.microsoft.com/en-us/library/ms743695.aspx

                public event PropertyChangedEventHandler PropertyChanged;

                private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
                {
                    try
                    {
                        // Raises only when something is subscribed, and drops handler exceptions
                        // so the setter still completes.
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                    }
                    catch
                    {
                    }
                }
                #endregion INotify 'framwork'

                /// <summary>
                /// SetDefaultValues
                /// 
                /// These are the values that the 'terminal' uses at factory, and is what does a 'TerminalReset' does.
                /// </summary>
                public void SetDefaultValues()
                {
                    // All three default to empty strings, so a new object writes three Items with
                    // empty values rather than leaving them out.
                    Mode = "";
                    PairingState = "";
                    PairingPin = "";
                }

                /// <summary>
                /// GetXml - Parameters to create xml file for TDA
                /// </summary>
                /// <param name="xw"></param>
                internal void GetXml(XmlWriter xw)
                {
                    if (xw == null)
                        return;

                    xw.WriteStartElement("Bluetooth");
                    // Mode, PairingState and PairingPin are written under the keys BLUETOOTHMODE,
                    // BLUETOOTHPAIRING and BLUETOOTHPIN, in that order.
                    TDAProxy.WriteTdaXmlItem(xw, "BLUETOOTHMODE", Mode);
                    TDAProxy.WriteTdaXmlItem(xw, "BLUETOOTHPAIRING", PairingState);
                    TDAProxy.WriteTdaXmlItem(xw, "BLUETOOTHPIN", PairingPin);
                    xw.WriteEndElement();
                }
            }
        }
    }
}
