/*
 * Mutable record for one wake-up target: computer name, MAC address, subnet IP and a manual flag.
 * The constructor sets all four, and the properties read and write them without any checks. The
 * boolean is marshalled as a single byte wherever it crosses into native code.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public class WakeUpEntry
    {
        private string _computerName;
        private string _macAddress;
        private string _subnetIp;
        private Boolean _manual;

        /// <summary>
        /// The pSubnetIp argument is stored in _subnetIp and exposed as SubnetIp. All four values
        /// are stored exactly as given, nulls included.
        /// </summary>
        public WakeUpEntry(string computerName, string macAddress, string pSubnetIp, [MarshalAs(UnmanagedType.U1)] Boolean manual)
        {
            _computerName = computerName;
            _macAddress = macAddress;
            _subnetIp = pSubnetIp;
            _manual = manual;
        }

        public string ComputerName
        {
            get
            {
                return _computerName;
            }
            set
            {
                _computerName = value;
            }
        }

        public string MacAddress
        {
            get
            {
                return _macAddress;
            }
            set
            {
                _macAddress = value;
            }
        }

        public string SubnetIp
        {
            get
            {
                return _subnetIp;
            }
            set
            {
                _subnetIp = value;
            }
        }

        /// <summary>
        /// The U1 attributes make the getter and setter marshal the flag as one byte, matching the
        /// constructor parameter.
        /// </summary>
        public Boolean Manual
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _manual;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _manual = value;
            }
        }
    }
}
