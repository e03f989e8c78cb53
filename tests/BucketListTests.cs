/*
 * Runs the host on a source string with items /Home and /Home/News, then checks the rendered
 * script parameters and whether the start-location input appears.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Sitecore;

namespace Tests
{
  [TestClass]
  public class BucketListTests
  {
    [TestMethod]
    [DataRow("StartSearchLocation=query:./News", false, true)]
    [DataRow("StartSearchLocation=query:fast:/Home/News&EnableSetNewStartLocation=true", true, true)]
    [DataRow("StartSearchLocation=query:./Old", false, false)]
    public void RendersFoundLocation(string source, bool enabled, bool found)
    {
      var output = new System.IO.StringWriter();
      System.Console.SetOut(output);
      Host.Main(new[] { source, "/Home", "/Home/News" });
      // Index 1 is /Home/News, whose ID is expected only when the location resolves.
      StringAssert.Contains(output.ToString(), $"'{(found ? Context.ContentDatabase[1].ID + "" : "")}', '&db=master', '', '', '{enabled}'");
      Assert.AreEqual(enabled, output.ToString().Contains("<input"));
    }
  }
}
