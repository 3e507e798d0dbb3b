/*
 * Holds nested helpers that give insert, update, delete and get methods over a ProtectedAccount's
 * time frames, workstations and IP ranges, while the section's own load and apply methods do
 * nothing. Each helper changes the account's collections in place, so every edit lands on the
 * account object passed to its constructor. Entries are found by a linear scan for the first exact
 * Name match. An unknown name turns Update and Delete into silent no-ops.
 */
using System.Collections.Generic;
using ObtaTia.UserLockLibrary;

namespace UserlockWebAdmin.ProtectedAccount
{
	public class ProtectedAccountSectionControl : SectionControlBase
	{
		/// <summary>
		/// Empty on purpose in this class; account edits flow through the nested helpers instead of
		/// this load/apply pair.
		/// </summary>
		public override void LoadProperties(object propertyObject)
		{
		}

		public override void ApplyProperties(object propertyObject)
		{
		}
		
		public class ProtectedAccountHelper : UserLockDataSourceHelper
		{
			/// <summary>
			/// The account shared by each derived helper; all changes are made directly on its
			/// collections.
			/// </summary>
			protected ObtaTia.UserLockLibrary.ProtectedAccount _ProtectedAccount;
			
			public ProtectedAccountHelper(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount)
			{
				this._ProtectedAccount = protectedAccount;
			}
		}
		
		public class TimeFramesHelper : ProtectedAccountHelper
		{
			private TimeFrames _TimeFrames;

			public TimeFramesHelper(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount) :
				base(protectedAccount)
			{
				// The collection is captured once here, whereas the other helpers read the
				// account's property on every call.
				this._TimeFrames = protectedAccount.TimeFrames;
			}

			public TimeFrames GetData()
			{
				return this._TimeFrames;
			}
			
			/// <summary>
			/// Uses string ==, so matching is exact and case-sensitive. With duplicate names only
			/// the first is ever found; null is returned when nothing matches.
			/// </summary>
			private TimeFrame FindTimeFrame(string name)
			{
				foreach (TimeFrame tf in this._TimeFrames)
				{
					if (tf.Name == name)
					{
						return tf;
					}
				}
				
				return null;
			}

			/// <summary>
			/// A name that is not found leaves the collection unchanged, with no error.
			/// </summary>
			public void Delete(string name)
			{
				TimeFrame tf = this.FindTimeFrame(name);
				if (null != tf)
				{
					this._TimeFrames.Remove(tf);
				}
			}
			
			/// <summary>
			/// Copies every schedule field onto the target. A null target is skipped, which is how
			/// Update on an unknown name ends up doing nothing.
			/// </summary>
			private static void UpdateTimeFrame(int MinutesFrom, int MinutesTo, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday, TimeFrame timeFrame)
			{
				if (null != timeFrame)
				{
					timeFrame.MinutesFrom = MinutesFrom;
					timeFrame.MinutesTo = MinutesTo;
					timeFrame.Monday = Monday;
					timeFrame.Tuesday = Tuesday;
					timeFrame.Wednesday = Wednesday;
					timeFrame.Thursday = Thursday;
					timeFrame.Friday = Friday;
					timeFrame.Saturday = Saturday;
					timeFrame.Sunday = Sunday;
				}
			}
			
			/// <summary>
			/// The name only locates the frame and is not changed.
			/// </summary>
			public void Update(string name, int MinutesFrom, int MinutesTo, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday)
			{
				TimeFrame tf = this.FindTimeFrame(name);
				TimeFramesHelper.UpdateTimeFrame(MinutesFrom, MinutesTo, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, tf);
			}
			
			public void Insert(string name, int MinutesFrom, int MinutesTo, bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday)
			{
				// The frame is fully filled before it is added to the collection.
				TimeFrame tf = new TimeFrame();
				TimeFramesHelper.UpdateTimeFrame(MinutesFrom, MinutesTo, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, tf);
				this._TimeFrames.Add(tf);
			}
		}

		public class WorkstationHelper : ProtectedAccountHelper
		{
			public WorkstationHelper(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount) :
				base(protectedAccount)
			{
			}
			
			public Workstations GetData()
			{
				return this._ProtectedAccount.Computers;
			}

			/// <summary>
			/// Compares each entry's Name with the argument and returns the first match, or null.
			/// </summary>
			private Workstation FindWorkstation(string computerName)
			{
				foreach (Workstation tf in this._ProtectedAccount.Computers)
				{
					if (tf.Name == computerName)
					{
						return tf;
					}
				}
				
				return null;
			}

			public void Delete(string name)
			{
				Workstation tf = this.FindWorkstation(name);
				if (null != tf)
				{
					this._ProtectedAccount.Computers.Remove(tf);
				}
			}
			
			/// <summary>
			/// Looks up by name, then overwrites ComputerName and SessionTypes; an unknown name
			/// does nothing.
			/// </summary>
			public void Update(string name, string computerName, SessionType sessionTypes)
			{
				Workstation tf = this.FindWorkstation(name);
				if (null != tf)
				{
					tf.ComputerName = computerName;
					tf.SessionTypes = sessionTypes;
				}
			}
			
			public void Insert(string computername, SessionType sessionTypes)
			{
				// The computer name goes through the constructor, and session types are set
				// afterwards.
				Workstation tf = new Workstation(computername);
				tf.SessionTypes = sessionTypes;
				this._ProtectedAccount.Computers.Add(tf);
			}
		}
		
		public class IpRangeHelper : ProtectedAccountHelper
		{
			public IpRangeHelper(ObtaTia.UserLockLibrary.ProtectedAccount protectedAccount) :
				base(protectedAccount)
			{
			}
			
			public IpRanges GetData()
			{
				return this._ProtectedAccount.IpRanges;
			}

			/// <summary>
			/// First range whose Name equals the argument exactly, or null if there is none.
			/// </summary>
			private IpRange FindIpRange(string name)
			{
				foreach (IpRange tf in this._ProtectedAccount.IpRanges)
				{
					if (tf.Name == name)
					{
						return tf;
					}
				}
				
				return null;
			}

			public void Delete(string name)
			{
				IpRange tf = this.FindIpRange(name);
				if (null != tf)
				{
					this._ProtectedAccount.IpRanges.Remove(tf);
				}
			}
			
			/// <summary>
			/// Address strings are stored as given, with no parsing or ordering check here.
			/// </summary>
			public void Update(string name, string ipFrom, string ipTo, SessionType sessionTypes)
			{
				IpRange tf = this.FindIpRange(name);
				if (null != tf)
				{
					tf.IpFrom = ipFrom;
					tf.IpTo = ipTo;
					tf.SessionTypes = sessionTypes;
				}
			}
			
			public void Insert(string ipFrom, string ipTo, SessionType sessionTypes)
			{
				IpRange tf = new IpRange(ipFrom, ipTo, sessionTypes);
				this._ProtectedAccount.IpRanges.Add(tf);
			}
		}
	}
}
