/*
 * Adapts protected items from the user-lock library into editable view models and keeps the
 * working list in ASP.NET session state under a caller-chosen key. SetProtectedItemModelList fills
 * the session list, choosing each element's model by the item's exact runtime type. Add, update
 * and delete then edit that stored list in place, and Exists decides what counts as a duplicate.
 * The list's element type comes from the Type passed when it is filled, so later casts depend on
 * that first call.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ObtaTia.UserLockLibrary;
using System.ComponentModel.DataAnnotations;
using System.Collections;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    public class ProtectedItemModel
    {
        public ProtectedItemModel()
        {

        }

        public ProtectedItemModel(int id, string name, SessionType sessionTypes)
        {
            ID = id;
            Name = name;
            SessionTypes = sessionTypes;
        }

        /// <summary>
        /// Only an exact CustomSessionLimit match gets its Maximum as the Name (a Maximum of 3
        /// becomes "3"); subclasses fall to the plain Name branch.
        /// </summary>
        public ProtectedItemModel(int id, ProtectedItem protectedItem)
        {
            ID = id;
            if (protectedItem.GetType() == typeof(CustomSessionLimit))
            {
                Name = ((CustomSessionLimit)protectedItem).Maximum.ToString();
            }
            else
            {
                Name = protectedItem.Name;
            }
            SessionTypes = protectedItem.SessionTypes;
        }

        public int ID { get; set; }

        [Required(ErrorMessage = "Field is required")]
        public SessionType SessionTypes { get; set; }

        [Required(ErrorMessage = "Field is required")]
        public string Name { get; set; }
    }

    public class ProtectedItemModelList
    {
        public ProtectedItemModelList(string sessionName)
        {
            SessionName = sessionName;
        }

        public string SessionName {get;set;}

        /// <summary>
        /// When the session key is empty, a new empty list is returned but not stored in session,
        /// so changes made to it are not kept.
        /// </summary>
        public IList CurrentProtectedItemModelList
        {
            get
            {
                if (HttpContext.Current.Session[SessionName] != null)
                {
                    return (IList)HttpContext.Current.Session[SessionName];
                }
                else
                {
                    return new List<ProtectedItemModel>();
                }
            }
        }

        /// <summary>
        /// A null or unrecognised type yields List&lt;ProtectedItemModel&gt;, which also accepts
        /// TimeFrameItem and TimeQuotaItem because both derive from ProtectedItemModel.
        /// </summary>
        private IList CreateIList(Type type)
        {
            if (type == typeof(TimeFrames))
            {
                return new List<TimeFrameItem>();
            }
            else if (type == typeof(TimeQuotas))
            {
                return new List<TimeQuotaItem>();
            }
            else
            {
                return new List<ProtectedItemModel>();
            }
        }

        public void SetProtectedItemModelList(List<ProtectedItem> protectedItemList)
        {
            SetProtectedItemModelList(protectedItemList, null);
        }

        /// <summary>
        /// Each model's ID is its index in the source list (0, 1, 2...), which later lookups by ID
        /// depend on. Every created model must fit the list chosen by type, or the IList Add will
        /// reject it.
        /// </summary>
        public void SetProtectedItemModelList(List<ProtectedItem> protectedItemList, Type type)
        {
            var listItem = CreateIList(type);
            for (var x = 0; x < protectedItemList.Count; x++)
            {
                if (protectedItemList[x].GetType() == typeof(TimeFrame))
                {
                    listItem.Add(new TimeFrameItem(x, protectedItemList[x]));
                }
                else if (protectedItemList[x].GetType() == typeof(TimeQuota))
                {
                    listItem.Add(new TimeQuotaItem(x, protectedItemList[x]));
                }
                else
                {
                    listItem.Add(new ProtectedItemModel(x, protectedItemList[x]));
                }
            }
            // The previous list under this key is replaced wholesale, dropping any unsaved edits
            // made to it.
            HttpContext.Current.Session[SessionName] = listItem;
        }

        /// <summary>
        /// The stored entry with the same ID has its fields overwritten in place. This runs only
        /// when Exists finds no equal entry, so a submission identical to a stored entry changes
        /// nothing.
        /// </summary>
        public void UpdateProtectedItem(ProtectedItemModel item)
        {
            ProtectedItemModel itcModel;

            if (!Exists(item))
            {
                itcModel = null;
                // These casts require the session list to have been built with the matching Type:
                // List<TimeFrameItem> for time frames, List<TimeQuotaItem> for quotas.
                if (item.GetType() == typeof(TimeFrameItem))
                {
                    itcModel = ((List<TimeFrameItem>)CurrentProtectedItemModelList).Find(f => f.ID == item.ID);
                }
                else if (item.GetType() == typeof(TimeQuotaItem))
                {
                    itcModel = ((List<TimeQuotaItem>)CurrentProtectedItemModelList).Find(f => f.ID == item.ID);
                }
                else
                {
                    itcModel = ((List<ProtectedItemModel>)CurrentProtectedItemModelList).Find(f => f.ID == item.ID);
                }

                itcModel.Name = item.Name;
                itcModel.SessionTypes = item.SessionTypes;

                // The subtype fields are copied only for an exact-type match, after the shared
                // Name and SessionTypes.
                if (itcModel.GetType() == typeof(TimeFrameItem))
                {
                    ((TimeFrameItem)itcModel).MinutesFrom = ((TimeFrameItem)item).MinutesFrom;
                    ((TimeFrameItem)itcModel).MinutesTo = ((TimeFrameItem)item).MinutesTo;
                    ((TimeFrameItem)itcModel).DaysOfWeek = ((TimeFrameItem)item).DaysOfWeek;

                }

                if (itcModel.GetType() == typeof(TimeQuotaItem))
                {
                    ((TimeQuotaItem)itcModel).Minutes = ((TimeQuotaItem)item).Minutes;
                    ((TimeQuotaItem)itcModel).Periodicity = ((TimeQuotaItem)item).Periodicity;

                }
            }
        }

        /// <summary>
        /// Duplicates, as judged by Exists, are silently ignored.
        /// </summary>
        public void AddProtectedItem(ProtectedItemModel item)
        {
            if (!Exists(item))
            {
                CurrentProtectedItemModelList.Add(item);
            }
        }

        /// <summary>
        /// The scan runs from the end, so if several entries share an ID only the last one is
        /// removed. Remaining IDs are not renumbered.
        /// </summary>
        public void DeleteProtectedItem(ProtectedItemModel item)
        {
            var index = -1;
            for (var x = CurrentProtectedItemModelList.Count - 1; x >= 0; x--)
            {
      
                if (((ProtectedItemModel)CurrentProtectedItemModelList[x]).ID == item.ID)
                {
                    index = x;
                    break;
                }
            }
            if (index >= 0)
            {
                CurrentProtectedItemModelList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Time frames are equal on minutes, days and session types, and quotas on minutes,
        /// periodicity and session types, with Name ignored for both. Other items compare Name and
        /// SessionTypes.
        /// </summary>
        private bool Exists(ProtectedItemModel item)
        {
            if (item.GetType() == typeof(TimeFrameItem))
            {
                return ((List<TimeFrameItem>)CurrentProtectedItemModelList).Exists(
                                  p => p.MinutesFrom == ((TimeFrameItem)item).MinutesFrom
                                  && p.MinutesTo == ((TimeFrameItem)item).MinutesTo
                                  && p.DaysOfWeek == ((TimeFrameItem)item).DaysOfWeek
                                  && p.SessionTypes == item.SessionTypes);
            }
            else if (item.GetType() == typeof(TimeQuotaItem))
            {
                return ((List<TimeQuotaItem>)CurrentProtectedItemModelList).Exists(
                          p => p.Minutes == ((TimeQuotaItem)item).Minutes
                          && p.Periodicity == ((TimeQuotaItem)item).Periodicity
                          && p.SessionTypes == item.SessionTypes);
            }
            else
            {
                return ((List<ProtectedItemModel>)CurrentProtectedItemModelList).Exists(
                    p => p.Name == item.Name
                    && p.SessionTypes == item.SessionTypes);
            }
        }
    }

    public class TimeFrameItem : ProtectedItemModel
    {
        public TimeFrameItem()
        {

        }

        /// <summary>
        /// Casts to TimeFrame, so the item passed in must be a TimeFrame.
        /// </summary>
        public TimeFrameItem(int id, ProtectedItem protectedItem)
        {
            ID = id;
            Name = protectedItem.Name;
            MinutesFrom = ((TimeFrame)protectedItem).MinutesFrom;
            MinutesTo = ((TimeFrame)protectedItem).MinutesTo;
            DaysOfWeek = ((TimeFrame)protectedItem).DaysOfWeek;
            SessionTypes = protectedItem.SessionTypes;
        }

        [Required(ErrorMessage = "Field is required")]
        public int MinutesFrom { get; set; }

        [Required(ErrorMessage = "Field is required")]
        public int MinutesTo { get; set; }

        public TimeFrame.WeekDays DaysOfWeek { get; set; }

        /// <summary>
        /// Each weekday property reads or writes one flag bit of DaysOfWeek, so form checkboxes can
        /// map onto the flags value.
        /// </summary>
        public bool Monday
        {
            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Monday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Monday);
            }
        }

        public bool Tuesday
        {

            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Tuesday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Tuesday);
            }
        }

        public bool Wednesday
        {
            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Wednesday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Wednesday);
            }
        }

        public bool Thursday
        {

            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Thursday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Thursday);
            }
        }

        public bool Friday
        {

            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Friday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Friday);
            }
        }

        public bool Saturday
        {

            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Saturday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Saturday);
            }
        }

        public bool Sunday
        {

            get
            {
                return (DaysOfWeek & TimeFrame.WeekDays.Sunday) != 0;
            }
            set
            {
                SetDayValue(value, TimeFrame.WeekDays.Sunday);
            }
        }

        /// <summary>
        /// Setting or clearing touches only the given bit: with Monday and Friday set, setting
        /// Monday false leaves Friday set.
        /// </summary>
        private void SetDayValue(bool value, TimeFrame.WeekDays day)
        {
            if (value)
            {
                DaysOfWeek |= day;
            }
            else
            {
                DaysOfWeek &= ~day;
            }
        }
    }

    public class TimeQuotaItem : ProtectedItemModel
    {
        public TimeQuotaItem()
        {

        }

        /// <summary>
        /// Casts to TimeQuota, so the item passed in must be a TimeQuota.
        /// </summary>
        public TimeQuotaItem(int id, ProtectedItem protectedItem)
        {
            ID = id;
            Name = protectedItem.Name;
            Minutes = ((TimeQuota)protectedItem).Minutes;
            Periodicity = ((TimeQuota)protectedItem).Periodicity;
            SessionTypes = protectedItem.SessionTypes;
        }

        [Required(ErrorMessage = "Field is required")]
        public int Minutes { get; set; }

        [Required(ErrorMessage = "Field is required")]
        public TimeQuota.Period Periodicity { get; set; }
    }
}
