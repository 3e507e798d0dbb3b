/*
 * Reads and deletes per-user notifications stored as JSON files in a folder under the machine's
 * common application data directory. The folder is chosen by the signed-in user's name.
 * NotificationZone loads every file in that folder and renders the valid ones, newest first.
 * NotificationItem and DeleteNotificationAction both address a single file named
 * "Notification{identifier}.json". Files that cannot be read or parsed are passed over without an
 * error reaching the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;
using ObtaTia.UserLockMvcAdmin.Models;
using System.IO;
using System.Text;

namespace ObtaTia.UserLockMvcAdmin.Controllers 
{
    public class NotificationController : Controller
    {
        public string UserFolder
        {
            get
            {

                // Backslashes are stripped so a name such as "DOMAIN\bob" becomes the single
                // folder segment "Notification-DOMAINbob". The leading and trailing backslashes
                // let file names be appended directly.
                string folder = String.Format(@"\ObtaTia\UserLock\WebData\Notification-{0}\", HttpContext.User.Identity.Name.Replace("\\", ""));
                string returnValue = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folder;

                return returnValue;
            }
        }

        public ActionResult NotificationZone()
        {
            string userFolder = this.UserFolder;
            List<NotificationResult> results = new List<NotificationResult>();

            if (Directory.Exists(userFolder))
            {
                IEnumerable<string> files = Directory.EnumerateFiles(userFolder, "*.json");
                foreach (string file in files)
                {
                    try
                    {
                        string json = System.IO.File.ReadAllText(file, Encoding.UTF8);
                        if (!String.IsNullOrWhiteSpace(json))
                        {
                            NotificationResult nr = JsonConvert.DeserializeObject<NotificationResult>(json);
                            // A notification is kept only if all four of these properties are set.
                            // A read or parse failure skips the file through the catch below.
                            if (!String.IsNullOrWhiteSpace(json) && nr.AsyncActionText != null && nr.ItemList != null && nr.TaskAsyncResultAction != null && nr.User != null)
                            {
                                results.Add(nr);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //Continue to next item
                    }
                }
            }

            // If the folder is missing, an empty list is rendered.
            return PartialView("NotificationZone", results.OrderByDescending(n => n.DateStart).ToList());
        }

        public ActionResult NotificationItem(int identifier)
        {
            string userFolder = this.UserFolder;

            NotificationResult result = null;
            if (Directory.Exists(userFolder))
            {
                try
                {
                    // For example, identifier 7 reads "Notification7.json". A missing or malformed
                    // file leaves result null, and null is passed to the view as its model.
                    string json = System.IO.File.ReadAllText(userFolder + "Notification" + identifier + ".json", Encoding.UTF8);

                    result = JsonConvert.DeserializeObject<NotificationResult>(json);
                }
                catch
                {
                }
            }

            return PartialView("NotificationItem", result);
        }

        [HttpPost]
        public ActionResult DeleteNotificationAction(int identifier)
        {
            if (Request.IsAjaxRequest())
            {
                string userFolder = this.UserFolder;
                if (Directory.Exists(userFolder))
                {
                    string filename = userFolder + "Notification" + identifier + ".json";

                    string msg = "";
                    try
                    {
                        System.IO.File.Delete(filename);
                    }
                    catch (Exception ex)
                    {
                        msg = ex.Message;
                    }

                    // msg is empty when the delete succeeds, otherwise it holds the exception's
                    // message.
                    return Json(new { msg = msg }, JsonRequestBehavior.AllowGet);
                }
            }

            // Reached for non-AJAX requests or when the user's folder does not exist.
            return Json(false);
        }
    }
}
