/*
 * Base configuration for work against a UserLock server. It holds a UlConnection and, when built
 * from a UserLockServer, that server as well. Subclasses supply the document and how it is
 * generated. The defaults here return a PropertyForm and a null form type, and throw for
 * GetDocument, GenerateDocuments and both descriptions.
 */
using System;
using System.Collections.Generic;

using ObtaTia.DocumentLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;

namespace ObtaTia.UserLockLibrary.DocumentConfigurations
{
	public abstract class ServerItemConfigBase : DocumentConfiguration
	{
		#region Constructors
		/// <summary>
		/// Default constructor (for internal serialization)
		/// </summary>
		public ServerItemConfigBase(UlConnection serverConnection)
		{
			_ServerConnection = serverConnection;
		}

		public ServerItemConfigBase(UserLockServer userLockServer) 
		{
			_UserLockServer = userLockServer;	
			// The connection is taken from the server, so a null userLockServer throws
			// NullReferenceException here.
			_ServerConnection = _UserLockServer.Connection;
		}

		#endregion

		#region Public data items
		
		public UserLockServer UserLockServer
		{
			get { return _UserLockServer; }
		}

		protected UserLockServer _UserLockServer;

		public UlConnection ServerConnection
		{
			get { return _ServerConnection; }
			// Setting a new connection leaves UserLockServer as it was.
			set { _ServerConnection = value; }
		}

		protected UlConnection _ServerConnection;

		#endregion

		#region DocumentConfiguration Members

		public override DocumentForm GetDocumentForm()
		{
			return new PropertyForm();
		}

		public override object GetDocument()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void GenerateDocuments(ref List<string> files)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Type GetDocumentFormType()
		{
			return null;
		}

		#endregion

		#region Data

		public override string Description
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public override string DescriptionReportFooter
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
	}
}
