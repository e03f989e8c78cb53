using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Tests
{
  [TestClass]
  public class BucketListTests
  {
    [TestMethod]
    [DataRow("StartSearchLocation=query:./News", false)]
    [DataRow("StartSearchLocation=query:fast:/Home/News&EnableSetNewStartLocation=true", true)]
    public void RendersFoundLocation(string source, bool enabled)
    {
      var output = new System.IO.StringWriter();
      System.Console.SetOut(output);
      Sitecore.Host.Main(new[] { source, "/Home", "/Home/News" });
      StringAssert.Contains(output.ToString(), $"'{Sitecore.Context.ContentDatabase[1].ID}', '&db=master', 'Search', 'of', '{enabled}'");
      Assert.AreEqual(enabled, output.ToString().Contains("<input"));
    }
  }
}
