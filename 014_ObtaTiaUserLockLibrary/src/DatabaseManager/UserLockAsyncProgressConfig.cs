/*
 * Describes one batch operation for the asynchronous engine: the operation type, the target
 * objects, and for popups the message and an optional title. GetDocument returns an engine for a
 * form to start. GenerateDocuments builds an engine and runs it at once with no form, so no
 * progress is reported and any failure reaches the caller. The engine opens its own UserLockServer
 * from ServerConnection, which must be a UserLockPipe.
 */
using System;
using System.Collections.Generic;

using ObtaTia.UserLockLibrary.DocumentConfigurations;
using ObtaTia.DocumentLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.DocumentLibrary;
using ObtaTia.UserLockLibrary.DatabaseHelper;

namespace ObtaTia.UserLockLibrary.DatabaseManager
{
	// Async process configuration with Async notifications
	internal class UserLockAsyncProgressConfig : ServerItemConfigBase
	{
		private UserLockServer.OperationType _Operation;
		private List<object> _ObjectList;
		private string _Message;
		private TypeBoolString _TitleMessage = new TypeBoolString();

		/// <summary>
		/// Constructors
		/// </summary>
		public UserLockAsyncProgressConfig(UserLockServer userLockServer, string displayName, UserLockServer.OperationType buildOperation, IList<object> objectList)
			: base(userLockServer)
		{
			Operation = buildOperation;
			// The list is copied, so later changes to the caller's list leave the batch as built.
			// A null objectList throws ArgumentNullException.
			ObjectList = new List<object>(objectList);
			_DisplayName = displayName;
		}

		public UserLockAsyncProgressConfig(UserLockServer userLockServer, string displayName, UserLockServer.OperationType buildOperation, IList<object> objectList, string message, TypeBoolString titleMessage)
			: this(userLockServer, displayName, buildOperation, objectList)
		{
			Message = message;
			// The engine reads Enabled on this value for session operations, so titleMessage must
			// not be null.
			TitleMessage = titleMessage;
		}

		// used in configruation menu
		public UserLockAsyncProgressConfig(UlConnection serverConnection, string displayName, UserLockServer.OperationType buildOperation, IList<object> objectList)
			: base(serverConnection)
		{
			// Built from a bare connection, the base's UserLockServer stays null and only
			// ServerConnection is set.
			Operation = buildOperation;
			ObjectList = new List<object>(objectList);
			_DisplayName = displayName;
		}

		// used in configruation menu
		public UserLockAsyncProgressConfig(UlConnection serverConnection, string displayName, UserLockServer.OperationType buildOperation, IList<object> objectList, string message, TypeBoolString titleMessage)
			: this(serverConnection, displayName, buildOperation, objectList)
		{
			Message = message;
            TitleMessage = titleMessage;
		}

		internal UserLockServer.OperationType Operation
		{
			get { return _Operation; }
			set { _Operation = value; }
		}

		/// <summary>
		/// Item list to be deleted, requested by server connection
		/// </summary>
		public List<object> ObjectList
		{
			get { return _ObjectList; }
			set { _ObjectList = value; }
		}

		public string Message
		{
			get { return _Message; }
			set { _Message = value; }
		}

		public TypeBoolString TitleMessage
		{
			get { return _TitleMessage; }
			set { _TitleMessage = value; }
		}

		/// <summary>
		/// No property pages are added for this configuration.
		/// </summary>
		protected override void AddPages()
		{
		}

		public override object GetDocument()
		{
			return new UserLockAsyncProgressEngine(this);
		}

		public override void GenerateDocuments(ref List<string> files)
		{
			UserLockAsyncProgressEngine progressEngine = new UserLockAsyncProgressEngine(this);
			progressEngine.StartOperation(null);
		}

		public override DocumentForm GetDocumentForm()
		{
			return new UserLockAsyncProgressForm();
		}

		public override Type GetDocumentFormType()
		{
			return typeof(UserLockAsyncProgressForm);
		}
	}
}
