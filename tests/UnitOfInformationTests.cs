/*
 * Checks that a UnitOfInformation survives ToXML followed by LoadFromXMLString.
 */
using StartPage;
using Xunit;

namespace StartPage.Tests
{
	public class UnitOfInformationTests
	{
		[Fact]
		public void SavedFormKeepsEveryField()
		{
			UnitOfInformation lSaved = new UnitOfInformation(@"C:\Work\plan.txt", "plan.txt", @"...\Work\plan.txt");

			UnitOfInformation lRead = UnitOfInformation.LoadFromXMLString(lSaved.ToXML());

			Assert.Equal(lSaved.Path, lRead.Path);
			Assert.Equal(lSaved.DisplayPath, lRead.DisplayPath);
			Assert.Equal(lSaved.DisplayName, lRead.DisplayName);
			// Time must come back exactly equal, not just close.
			Assert.Equal(lSaved.Time, lRead.Time);
		}
	}
}
