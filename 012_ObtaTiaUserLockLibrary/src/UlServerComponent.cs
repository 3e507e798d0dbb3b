/*
 * Base for objects that read and write one group of server settings over a server connection. A
 * subclass calls Init to store the server and its connection, sets its get and set base command
 * strings, and implements GetInfo and SetInfo with the helpers here. Bool, int and uint helpers
 * come in layers. A mask-checked overload tests a flag bit and forwards; an overload without a
 * base command fills in the stored get or set string; the innermost overload calls the connection.
 * String, string-list and date helpers go straight to the connection.
 */
using System;
using System.Security;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using ObtaTia.UserLockLibrary;

namespace ObtaTia.UserLockLibrary
    {
    public abstract class UlServerComponent
        {
        /// <summary>
        /// Both stay null until Init runs, so every helper and ServerName depend on Init having
        /// been called first.
        /// </summary>
        protected UserLockServer _UserLockServer;
        protected UlConnection _UlCnx;

        /// <summary>
        /// Request prefixes used by the overloads that take no base command; a subclass must set
        /// them before any such call.
        /// </summary>
        protected string _BaseCommandSet;
        protected string _BaseCommandGet;

        public abstract void GetInfo();
        public abstract void SetInfo();

        #region Properties
        public UserLockServer UserLockServer { get { return _UserLockServer; } }

        /// <summary>
        /// Reads through the stored server, so it throws if called before Init.
        /// </summary>
        [Category("General")]
        public string ServerName { get { return _UserLockServer.ServerName; } }
        #endregion

        /// <summary>
        /// The connection reference is read once here, and all helpers send through this stored
        /// reference.
        /// </summary>
        protected void Init (UserLockServer userLockServer)
            {
            _UserLockServer = userLockServer;
            _UlCnx = _UserLockServer.Connection;
            }


        #region helper methods to manage l
        /// <summary>
        /// The server is asked only when propertyList and propertyToSet share a bit. With
        /// propertyList 0x3 and propertyToSet 0x4 the AND is 0, so value keeps its current content.
        /// </summary>
        protected void GetBool(string baseCommand, string propertyName, ref bool value, int propertyList, int propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                GetBool(baseCommand, propertyName, ref value);
            }

        protected void GetBool(string propertyName, ref bool value, int propertyList, int propertyToSet)
            {
            GetBool(_BaseCommandGet, propertyName, ref value, propertyList, propertyToSet);
            }

        protected void GetInt(string propertyName, ref int value, int propertyList, int propertyToSet)
            {
            GetInt(_BaseCommandGet, propertyName, ref value, propertyList, propertyToSet);
            }

        protected void GetInt(string baseCommand, string propertyName, ref int value, int propertyList, int propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                GetInt(baseCommand, propertyName, ref value);
            }

        /// <summary>
        /// The value is passed by reference to the connection, which decides whether to overwrite
        /// it.
        /// </summary>
        protected void GetBool(string baseCommand, string propertyName, ref bool value)
            {
            _UlCnx.GetBool(baseCommand, propertyName, ref value);
            }


        protected void GetBool(string propertyName, ref bool value)
            {
            GetBool(_BaseCommandGet, propertyName, ref value);
            }


        /// <summary>
        /// Unlike the bool overloads, the int and uint ones assign the connection's return value
        /// unconditionally.
        /// </summary>
        protected void GetInt(string baseCommand, string propertyName, ref int value)
            {
            value = _UlCnx.GetInt(baseCommand, propertyName);
            }


        protected void GetInt(string propertyName, ref int value)
            {
            value = GetInt(_BaseCommandGet, propertyName);
            }

        protected int GetInt(string baseCommand, string propertyName)
            {
            return _UlCnx.GetInt(baseCommand, propertyName);
            }


        protected int GetInt(string propertyName)
            {
            return GetInt(_BaseCommandGet, propertyName);
            }


        protected void GetUInt(string baseCommand, string propertyName, ref uint value)
            {
            value = _UlCnx.GetUInt(baseCommand, propertyName);
            }


        protected void GetUInt(string propertyName, ref uint value)
            {
            value = GetUInt(_BaseCommandGet, propertyName);
            }


        protected uint GetUInt(string baseCommand, string propertyName)
            {
            return _UlCnx.GetUInt(baseCommand, propertyName);
            }


        protected uint GetUInt(string propertyName)
            {
            return GetUInt(_BaseCommandGet, propertyName);
            }


        /// <summary>
        /// Set overloads follow the same layering; the mask-checked ones drop the connection's bool
        /// result, while the direct ones return it.
        /// </summary>
        protected void SetBool(string propertyName, bool value, int propertyList, int propertyToSet)
            {
            SetBool(_BaseCommandSet, propertyName, value, propertyList, propertyToSet);
            }


        protected void SetBool(string baseCommand, string propertyName, bool value, int propertyList, int propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                SetBool(baseCommand, propertyName, value);
            }


        protected bool SetBool(string baseCommand, string propertyName, bool value)
            {
            return _UlCnx.SetBool(baseCommand, propertyName, value);
            }


        protected bool SetBool(string propertyName, bool value)
            {
            return SetBool(_BaseCommandSet, propertyName, value);
            }


        protected void SetInt(string propertyName, int value, int propertyList, int propertyToSet)
            {
            SetInt(_BaseCommandSet, propertyName, value, propertyList, propertyToSet);
            }


        protected void SetInt(string baseCommand, string propertyName, int value, int propertyList, int propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                SetInt(baseCommand, propertyName, value);
            }


        protected bool SetInt(string baseCommand, string propertyName, int value)
            {
            return _UlCnx.SetInt(baseCommand, propertyName, value);
            }


        protected bool SetInt(string propertyName, int value)
            {
            return SetInt(_BaseCommandSet, propertyName, value);
            }


        protected void SetUInt(string propertyName, uint value, int propertyList, int propertyToSet)
            {
            SetUInt(_BaseCommandSet, propertyName, value, propertyList, propertyToSet);
            }


        protected void SetUInt(string baseCommand, string propertyName, uint value, int propertyList, int propertyToSet)
            {
            if ((propertyList & propertyToSet) != 0)
                SetUInt(baseCommand, propertyName, value);
            }


        protected bool SetUInt(string baseCommand, string propertyName, uint value)
            {
            return _UlCnx.SetUInt(baseCommand, propertyName, value);
            }


        protected bool SetUInt(string propertyName, uint value)
            {
            return SetUInt(_BaseCommandSet, propertyName, value);
            }

        #endregion


        #region string management

        /// <summary>
        /// The one-argument forms send a complete request string; the two-argument forms pass the
        /// base command and property name separately to the connection.
        /// </summary>
        protected void GetString (string request, ref string value)
            {
            _UlCnx.GetString(request, ref value);
            }

        protected string GetString(string request)
            {
            return _UlCnx.GetString(request);
            }

        protected void GetString(string baseCommand, string propertyName, ref string value)
            {
            _UlCnx.GetString(baseCommand, propertyName, ref value);
            }

        protected string GetString(string baseCommand, string propertyName)
            {
            return _UlCnx.GetString(baseCommand, propertyName);
            }

        protected IList<string> GetStringList(string request)
            {
            return _UlCnx.GetStringList(request);
            }

        protected IList<string> GetStringList(string baseCommand, string propertyName)
            {
            return _UlCnx.GetStringList(baseCommand, propertyName);
            }

        protected bool SetString(string request, string value)
            {
            return _UlCnx.SetString(request, value);
            }

        protected bool SetString(string baseCommand, string propertyName, string value)
            {
            return _UlCnx.SetString(baseCommand, propertyName, value);
            }

        #endregion

        /// <summary>
        /// The connection receives datetime as an out argument, so whatever value the caller passed
        /// in is replaced.
        /// </summary>
        public void GetDateTime(string sRequest, ref DateTime datetime)
            {
            _UlCnx.GetDateTime(sRequest, out datetime);
            }

        /// <summary>
        /// Here the argument stays ref, so the connection may leave the caller's value in place.
        /// </summary>
        public void GetDateTime(string baseCommand, string propertyName, ref DateTime datetime)
            {
            _UlCnx.GetDateTime(baseCommand, propertyName, ref datetime);
            }
        }
    }
