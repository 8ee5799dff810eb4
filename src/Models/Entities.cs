/*
 * Plain data classes with no behavior, mapped through the context's entity sets. Only item
 * declares its own key: EF Core picks Id by naming convention, while user gets a shadow key from
 * the context and admin has none.
 */
namespace MvcApplication2.Models
{
    public class user
    {
        public string fname { get; set; }
        public string lname { get; set; }
        public string gender { get; set; }
        public string telephone { get; set; }
        public string Adress { get; set; }
        public string email { get; set; }
        public string city { get; set; }
        public string password { get; set; }
    }

    public class admin
    {
        public string email { get; set; }
        public string password { get; set; }
    }

    public class item
    {
        public int Id { get; set; }
        public string name { get; set; }
        public int quantity { get; set; }
        public float price { get; set; }
        public string size { get; set; }
        public string category { get; set; }
    }
}
