/*
 * Bucket list field type that turns a "query:" start location into an item ID and passes its
 * settings to client script as quoted arguments.
 */
using System.Web.UI;
using Sitecore;
using Sitecore.Buckets.FieldTypes;
using Sitecore.ContentSearch.Utilities;
using Sitecore.Data.Query;
using Sitecore.Web.UI.HtmlControls;
using System.Linq;
using Sitecore.SecurityModel;
using Sitecore.Text;

namespace Sitecore.Support.Buckets.FieldTypes
{
  public class BucketList : SearchList
  {
    #region Overrides of SearchList

    protected override string MakeFilterQueryable(string locationFilter)
    {
      if (locationFilter != null && locationFilter.StartsWith("query:"))
      {
        // The value is read again from the StartSearchLocation pair in Source, not taken from the
        // argument.
        locationFilter = StringUtil.GetNameValues(Source, '=', '&')["StartSearchLocation"];

        // Because '=' separates the pairs in Source, an '=' inside the query is written as "->".
        locationFilter = locationFilter.Replace("->", "=");
        // Drops the six-character "query:" prefix.
        var path = locationFilter.Substring(6);
        bool fastQuery = path.StartsWith("fast:");

        if (!fastQuery)
        {
          QueryParser.Parse(path);
        }

        // Fast queries run against the whole database; other queries run relative to the current
        // item.
        Sitecore.Data.Items.Item location = fastQuery ? 
          Context.ContentDatabase.GetItem(ItemID).Database.SelectSingleItem(path) :
          Context.ContentDatabase.GetItem(ItemID).Axes.SelectSingleItem(path);

        // Start search location set to the resolved ID
        locationFilter = location?.ID.ToString();
      }

      // Unresolved queries return null.
      return locationFilter;
    }

    protected override void RenderStartLocationInput(HtmlTextWriter output)
    {
       if (EnableSetNewStartLocation )
       {
         base.RenderStartLocationInput( output);
       }
    }

    protected override string ScriptParameters
    {
      get
      {
        // Yields a comma-separated list of single-quoted values, so their order must match what
        // the script expects.
        return string.Format("'{0}'", string.Join("', '", ID, ClientID, PageNumber, "/sitecore/shell/Applications/Buckets/Services/Search.ashx", Filter, SearchHelper.GetDatabaseUrlParameter("&"), TypeHereToSearch, Of, EnableSetNewStartLocation));
      }
    }

    #endregion
  }
}
