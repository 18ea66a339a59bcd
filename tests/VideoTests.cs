/*
 * Tests Video.LoadVideos by pointing YOUTUBE_DATA at a temporary JSON file shaped like the Data
 * API's answers, or by unsetting it to reach the error path.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StartPage;
using Xunit;

namespace StartPage.Tests
{
	/// <summary>
	/// One class, so that its tests, which both set YOUTUBE_DATA, do not run at the same time.
	/// </summary>
	public class VideoTests
	{
		/// <summary>
		/// Title, description and thumbnail URL all derive from the video id, so "v1" gives "Title
		/// v1" and "About v1", and each field can be traced through to the Video.
		/// </summary>
		private static string Item(string aPlaylistId, string aVideoId)
		{
			return "{\"snippet\":{\"playlistId\":\"" + aPlaylistId + "\",\"title\":\"Title " + aVideoId + "\",\"description\":\"About " + aVideoId + "\",\"thumbnails\":{\"maxres\":{\"url\":\"https://i.ytimg.com/vi/" + aVideoId + "/maxresdefault.jpg\"}},\"resourceId\":{\"videoId\":\"" + aVideoId + "\"}}}";
		}

		[Fact]
		public void LoadVideosReadsThePlaylistNamedAfterTheProgram()
		{
			string lTitle = Assembly.GetEntryAssembly().GetCustomAttributes(false).OfType<AssemblyTitleAttribute>().First().Title;
			string lFile = Path.GetTempFileName();
			// PL1 is the only playlist with both channel UC1 and the program's title: PL2 has the
			// channel but another title, and PL3 has the title but another channel.
			File.WriteAllText(lFile, "{\"playlists\":["
				+ "{\"id\":\"PL1\",\"snippet\":{\"channelId\":\"UC1\",\"title\":\"" + lTitle + "\"}},"
				+ "{\"id\":\"PL2\",\"snippet\":{\"channelId\":\"UC1\",\"title\":\"Other\"}},"
				+ "{\"id\":\"PL3\",\"snippet\":{\"channelId\":\"UC2\",\"title\":\"" + lTitle + "\"}}],"
				+ "\"playlistItems\":[" + Item("PL2", "v0") + "," + Item("PL1", "v1") + "," + Item("PL3", "v2") + "," + Item("PL1", "v3") + "]}");
			Environment.SetEnvironmentVariable("YOUTUBE_DATA", lFile);
			Video.ChannelId = "UC1";
			try
			{
				Video[] lVideos = Video.LoadVideos().ToArray();

				// Only PL1's items v1 and v3 come back, in file order; v0 and v2 belong to other
				// playlists.
				Assert.Equal(new[] { "v1", "v3" }, lVideos.Select(t => t.Id));
				Assert.Equal(new[] { "Title v1", "Title v3" }, lVideos.Select(t => t.Title));
				Assert.Equal(new[] { "About v1", "About v3" }, lVideos.Select(t => t.Description));
				Assert.Equal(new[] { "https://i.ytimg.com/vi/v1/maxresdefault.jpg", "https://i.ytimg.com/vi/v3/maxresdefault.jpg" }, lVideos.Select(t => t.Thumbnail));
			}
			finally
			{
				// The variable is cleared here so that the error test, which expects no data,
				// finds none.
				Environment.SetEnvironmentVariable("YOUTUBE_DATA", null);
				File.Delete(lFile);
			}
		}

		[Fact]
		public void LoadVideosWithoutDataGivesTheErrorVideo()
		{
			Environment.SetEnvironmentVariable("YOUTUBE_DATA", null);

			// With YOUTUBE_DATA unset, reading the data throws, and LoadVideos must turn that into
			// exactly one video whose description names the variable.
			Video lVideo = Assert.Single(Video.LoadVideos());

			Assert.Equal("Error", lVideo.Id);
			Assert.Contains("YOUTUBE_DATA", lVideo.Description);
		}
	}
}
