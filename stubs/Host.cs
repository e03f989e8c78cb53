// Stands in for BucketList's host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Sitecore.Data;
using Sitecore.Data.Items;

namespace Sitecore
{
  public static class Context
  {
    public static Database ContentDatabase;
  }

  public static class StringUtil
  {
    /// <summary>
    /// The equal and separator arguments are ignored and HttpUtility.ParseQueryString is used,
    /// which splits on '=' and '&amp;' and URL-decodes values, unlike Sitecore, which splits on the
    /// characters passed.
    /// </summary>
    public static System.Collections.Specialized.NameValueCollection GetNameValues(string text, char equal, char separator) => HttpUtility.ParseQueryString(text);
  }

  public class Host
  {
    public static void Main(string[] args)
    {
      var database = Context.ContentDatabase = new Database();
      foreach (var path in args.Skip(1))
      {
        var item = new Item { Database = database, Path = path };
        database.Add(item);
        Console.WriteLine(item.ID + " " + path);
      }
      new Support.Buckets.FieldTypes.BucketList { ItemID = database[0].ID.ToString(), Source = args[0] }.RenderControl(new HtmlTextWriter(Console.Out));
    }
  }
}

namespace Sitecore.Data
{
  public class Database : List<Item>
  {
    public Item GetItem(string id) => Find(item => item.ID.ToString() == id);

    public Item SelectSingleItem(string query) => Find(item => "fast:" + item.Path == query);
  }
}

namespace Sitecore.Data.Items
{
  public class Item
  {
    public Guid ID = Guid.NewGuid();
    public Database Database;
    public string Path;

    public Item Axes => this;

    public Item SelectSingleItem(string query) => Database.SelectSingleItem("fast:" + Path + query.Substring(1));
  }
}

namespace Sitecore.Data.Query
{
  public static class QueryParser
  {
    /// <summary>
    /// The empty body accepts any query, unlike Sitecore, whose parser throws on a malformed query.
    /// </summary>
    public static void Parse(string query)
    {
    }
  }
}

namespace Sitecore.ContentSearch.Utilities
{
  public static class SearchHelper
  {
    public static string GetDatabaseUrlParameter(string prefix) => prefix + "db=master";
  }
}

namespace Sitecore.Buckets.FieldTypes
{
  public class SearchList
  {
    public string ID, ClientID, Source, ItemID, PageNumber, TypeHereToSearch, Of;

    public string Filter => MakeFilterQueryable(StringUtil.GetNameValues(Source, '=', '&')["StartSearchLocation"]);

    public bool EnableSetNewStartLocation => StringUtil.GetNameValues(Source, '=', '&')["EnableSetNewStartLocation"] == "true";

    protected virtual string MakeFilterQueryable(string locationFilter) => locationFilter;

    protected virtual void RenderStartLocationInput(HtmlTextWriter output) => output.Write("<input />");

    protected virtual string ScriptParameters { get; }

    public void RenderControl(HtmlTextWriter output)
    {
      RenderStartLocationInput(output);
      output.Write("<script>search({0})</script>", ScriptParameters);
    }
  }
}

namespace Sitecore.Web.UI.HtmlControls { }
namespace Sitecore.SecurityModel { }
namespace Sitecore.Text { }
