/*
 * Describes a batch operation for the synchronous engine, which calls the server once per object.
 * BuildOperation picks the server method, ObjectList holds the targets, and Message with
 * TitleMessage feed popups. GetDocument hands an engine to a form, while GenerateDocuments runs
 * one with no form, so nothing is reported.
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
	// Progress information configuration without asynchronous notifications
	internal class UserLockProgressConfig : ServerItemConfigBase
	{

		/// <summary>
		/// Install through WakeUp expect MachineState targets, and Logoff through SendPopup expect
		/// Session targets. None matches no server call, so each object reports failure.
		/// </summary>
		public enum BuildOperation
		{
			None,
			Install,
			Uninstall,
			Reboot,
			Shutdown,
			WakeUp,
			Logoff,
            Lock,
			Reset,
			SendPopup,
		};

		private BuildOperation _Operation = BuildOperation.None;
		private List<object> _ObjectList;
		private string _Message;
		private TypeBoolString _TitleMessage = new TypeBoolString();

		/// <summary>
		/// Constructors
		/// </summary>
		public UserLockProgressConfig(UlConnection serverConnection, string displayName, BuildOperation buildOperation, IList<object> objectList)
			: base(serverConnection)
		{
			// Only connection-based construction exists here, so the base's UserLockServer stays
			// null.
			Operation = buildOperation;
			// The list is copied, so the batch is fixed at construction; a null list throws
			// ArgumentNullException.
			ObjectList = new List<object>(objectList);
			_DisplayName = displayName;
		}

		public UserLockProgressConfig(UlConnection serverConnection, string displayName, BuildOperation buildOperation, IList<object> objectList, string message, TypeBoolString titleMessage)
			: this(serverConnection, displayName, buildOperation, objectList)
		{
			Message = message;
			TitleMessage = titleMessage;
		}

		internal BuildOperation Operation
		{
			get { return _Operation; }
			set { _Operation = value; }
		}

		/// <summary>
		/// Item list to be built, requested by server connection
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

		protected override void AddPages()
		{
		}

		public override object GetDocument()
		{
			return new UserLockProgressEngine(this);
		}

		public override void GenerateDocuments(ref List<string> files)
		{
			UserLockProgressEngine progressEngine = new UserLockProgressEngine(this);
			progressEngine.StartOperation(null);
		}

		public override DocumentForm GetDocumentForm()
		{
			return new UserLockProgressForm();
		}

		public override Type GetDocumentFormType()
		{
			return typeof(UserLockProgressForm);
		}
	}
}
