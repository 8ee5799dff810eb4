/*
 * Serves the shop's customer and admin account pages and its item catalogue through one LINQ to
 * SQL data context that lives as long as the controller and is disposed with it. Customer sign-in
 * puts the email in session, and Index reads it back. Admin sign-in issues a forms-authentication
 * cookie, which the [Authorize] actions for adding, deleting and updating items require. Several
 * actions default a parameter to the literal string "null" so that a request without that value
 * shows the empty form instead of processing a submission.
 */
using Microsoft.SqlServer.Server;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.UI;
using MvcApplication2;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// All queries and SubmitChanges calls in one request go through this context; Dispose
        /// releases it.
        /// </summary>
        DataClasses1DataContext cx = new DataClasses1DataContext();
        // GET: Account
        public ActionResult Index()
        {
            string email = (string)Session["email"];
            ViewBag.s = email;
            // The view's model is the list of distinct item categories, each appearing once
            // however many items share it.
            return View(cx.items.Select(x => x.category).Distinct().ToList());
        }
        public ActionResult SignIn(string email, string password= "null")
        {
            // No password in the request means the first visit, so the empty sign-in form is
            // returned.
            if (password.Equals("null"))
            {
                return View();
            }
            try
            {
                string em = "";
                string pass = "";
                

                // The query already matches both email and password; the loop copies the matching
                // row's values into em and pass for the check below.
                var ss = from a in cx.users where (a.email.Equals(email) && a.password.Equals(password)) select a;
                foreach (var s in ss)
                {
                    em = s.email;
                    pass = s.password;
                    // Index later reads this session value and exposes it to its view as
                    // ViewBag.s.
                    Session["email"] = s.email;
                    

                }
                // Success renders the payment-method view directly rather than redirecting.
                if (em.Equals(email) && pass.Equals(password))
                {
                
                    return View("~/Views/Account/paymentMethod.cshtml");
                }

                else
                {
                    ViewBag.status = "Wrong id or password";
                    return View();

                }
            }
            catch (Exception e)
            {
                // Any database error is reported on the same form with the exception message
                // appended.
                ViewBag.status = "Sign in failed: " + e.Message;
                return View();
            }


            }



        public ActionResult Admin(string email = "null", string password = "null")
        {
                if (password.Equals("null"))
                {
                    return View();
                }
            try
            {

                string em = "";
                string pass = "";
                var ss = from a in cx.admins where (a.email.Equals(email) && a.password.Equals(password)) select a;
                foreach (var s in ss)
                {
                    em = s.email;
                    pass = s.password;

                }
                if (em.Equals(email) && pass.Equals(password))
                {
                    // The second argument false makes the cookie non-persistent; this cookie is
                    // what the [Authorize] actions below check.
                    FormsAuthentication.SetAuthCookie(email, false);
                    return View("~/Views/Account/AdminView.cshtml");
                }

                else
                {
                    ViewBag.status = "Wrong id or password";
                    return View();

                }
            }
            catch(Exception e)
            {
                ViewBag.status = "Sign in failed: " + e.Message;
                return View();
            }
            }
        [Authorize]
        public ActionResult AdminView()
        {
            return View();
        }

       

        public ActionResult SignUp()
        {
            // Form fields are read from Request by name rather than through model binding.
            string fn = Request["fname"];
            string ln = Request["lname"];
            string g = Request["gender"];
            string t = Request["telephone"];
            string a = Request["address"];
            string e = Request["email"];
            string c = Request["city"];
            string p = Request["password"];
            string cp = Request["cpassword"];
            user u = new Models.user();
            // A missing or blank password, or a confirmation that differs, returns the form
            // without saving or setting a message; this also covers a plain GET with no form data.
            if(string.IsNullOrWhiteSpace(p) || p != cp)
            {
                return View();
            }
            u.fname = fn;
            u.lname = ln;
            u.gender = g;
            u.telephone = t;
            u.Adress = a;
            u.email = e;
            u.city = c;
            u.password = p;
            cx.users.InsertOnSubmit(u);
            // SubmitChanges performs the insert queued just above.
            cx.SubmitChanges();
            return View("~/Views/Account/SignUp.cshtml");
        }

        [Authorize]
        public ActionResult AddItem()
        {
            string name = Request["name"];
            // Int32.Parse and float.Parse throw on missing or non-numeric input, and nothing in
            // this action catches that.
            int q = Int32.Parse(Request["quantity"]);
            float p = float.Parse( Request["price"]);
            string si = Request["size"];
            string cat = Request["category"];
             

            item i = new Models.item();
            i.name = name;
            i.quantity = q;
            i.price = p;
            i.size = si;
            i.category = cat;

            cx.items.InsertOnSubmit(i);
            cx.SubmitChanges();
            // The item row is committed before any files are saved, so it stays even if a save
            // fails.
            for(int file = 0; file < Request.Files.Count; file++)
            {
                HttpPostedFileBase fileBase = Request.Files[file];
                if (fileBase.ContentLength > 0)
                {
                    // Path.GetFileName keeps only the last segment of the client-supplied name, so
                    // the file lands directly in Content/images under that name.
                    fileBase.SaveAs(Server.MapPath("~/Content/images/" + Path.GetFileName(fileBase.FileName)));
                }
            }
            ViewBag.status = "ADD successfully";

           // Redirecting makes Index rebuild its category list, which now includes this item's
           // category.
           return RedirectToAction("index");
        }

        [Authorize]
        public ActionResult DeleteItem( string Id = "null")
        {
            if (Id.Equals("null"))
            {
                return View();
            }

            // The key is compared as text, so "7" matches item 7 but "07" matches nothing.
            var ss = from a in cx.items where (a.Id.ToString().Equals(Id)) select a;
            foreach(var s in ss)
            {
                cx.items.DeleteOnSubmit(s);

            }
            // All matches are deleted in one SubmitChanges; the status message is set whether or
            // not any row matched.
            cx.SubmitChanges();
            ViewBag.status = "Item Deleted SuccessFully";

            return View();
        }
        public ActionResult UpdateItem(string name = "null")
        {
            if (name.Equals("null"))
            {
                return View();
            }
            // Items are looked up by name; if several share it, the loop leaves the last one's
            // values in ViewBag, and if none match the fields stay unset.
            var s = from a in cx.items where a.name.Equals(name) select a;
            foreach (var l in s)
            {
                ViewBag.Id = l.Id;
                ViewBag.name = l.name;
                ViewBag.quantity = l.quantity;
                ViewBag.price = l.price;
                ViewBag.size = l.size;
                ViewBag.category = l.category;
            }
            return View();
        }

        [Authorize]
        public ActionResult UpdateItem1(item it)
        {
                // The posted item is model-bound from the form, and only its Id selects the stored
                // row to change.
                var item2 = cx.items.FirstOrDefault(xx => xx.Id == it.Id);
                if (item2 == null)
                {
                    ViewBag.status = "No such item";
                    return View("~/Views/Account/UpdateItem.cshtml");
                }
                item2.name = it.name;
                item2.quantity = it.quantity;
                item2.price = it.price;
                item2.size = it.size;
                item2.category = it.category;

            
            cx.SubmitChanges();
            ViewBag.status = "Data Updated Success Fully";

            return View("~/Views/Account/UpdateItem.cshtml");
        }
        public ActionResult paymentDetail()
        {
            
            return View();
        }
        public JsonResult CheckUserEmail()
        {
            string uemail = Request["email"];
            // Every user is loaded and compared in memory with ordinal string equality, so letter
            // case must match exactly.
            var users = cx.users.ToList();
            foreach (var u in users)
            {
                if (u.email == uemail)
                {
                    // AllowGet lets this JSON answer an ordinary GET request.
                    return Json(true,JsonRequestBehavior.AllowGet);
                }
            }

            return Json(false, JsonRequestBehavior.AllowGet);
        }

        protected override void Dispose(bool disposing)
        {
            // The data context is disposed before the base controller cleans up.
            cx.Dispose();
            base.Dispose(disposing);
        }
    }
}
