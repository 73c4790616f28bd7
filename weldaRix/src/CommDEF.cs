/*
 * Holds shared constants and small data types for the comms code. It defines byte constants, two
 * text-encoding flags that CommsCommonSettings.NeedsHexPrefix returns, a port descriptor, and a
 * static table of two Ethernet adapter kinds with their enable flags and port numbers. Nothing
 * here runs logic beyond plain constructors.
 */
using System;
using System.IO.Ports;
using weldaRix;
using System.Net.Sockets;

namespace weldaRix
{
    public static class CommDEF
    {
        public const Byte ERROR_BIT = 0x03;
        public const Byte MESSAGE_LENGTH_HI = 0x01;	
        public const Byte MESSAGE_LENGTH_LO = 0x02;

        /// <summary>
        /// These are the encoding flags returned as the third item of
        /// CommsCommonSettings.NeedsHexPrefix: ASCII when the payload is the plain text,
        /// UTF8_HEX_BYTES when it has been hex-encoded.
        /// </summary>
        public const Byte ASCII = 1;
        public const Byte UTF8_HEX_BYTES = 2;

        public class PortDetails
        {
            public String Handle;
            public Int32 Port;
            public String Description;

            /// <summary>
            /// Port defaults to 0 when the caller gives none.
            /// </summary>
            public PortDetails(String handle, String desc, Int32 port = 0)
            {
                Handle = handle;
                Port = port;
                Description = desc;
            }
        }

        public enum RequestType
        {
            Poll,
            Command
        }

        /// <summary>
        /// This is a value type, but because EtherList is an array, a field such as
        /// EtherList[0].Enabled can be assigned in place on the array element.
        /// </summary>
        public struct EthernetTypes
        {
            public String Description;
            public Byte TypeID;
            public Boolean Enabled;
            public Int32 PollingPort;
            public Int32 BroadcastPort;
            public Int32 ConnectionPort;

            public EthernetTypes(String desc, Byte type, Boolean enabled, Int32 pollingPort, Int32 broadcastPort, Int32 connectionPort)
            {
                Description = desc;
                TypeID = type;
                Enabled = enabled;
                PollingPort = pollingPort;
                BroadcastPort = broadcastPort;
                ConnectionPort = connectionPort;
            }
        }
        /// <summary>
        /// These type codes are stored in EthernetTypes.TypeID, and each EtherList entry uses the
        /// matching one.
        /// </summary>
        public const Byte LANTRONIX = 1;
        public const Byte ANYBUS = 2;

        /// <summary>
        /// The entries are built with object initializers rather than the constructor. AnyBus uses
        /// one port for both polling and broadcast, and both kinds share connection port 10001. The
        /// array is public and static, so any change to it is seen process-wide.
        /// </summary>
        public static EthernetTypes[] EtherList = {new EthernetTypes{
                                         Description="Lantronix",
                                         TypeID = LANTRONIX,
                                         Enabled=true,
                                         PollingPort=30000,
                                         BroadcastPort=30718,
                                         ConnectionPort = 10001,
                                         },
                                         new EthernetTypes{
                                            Description="AnyBus",
                                            TypeID = ANYBUS,
                                            Enabled=true,
                                            PollingPort=3250,
                                            BroadcastPort=3250,
                                            ConnectionPort = 10001,
                                         },
						};

                                        
    }
}
