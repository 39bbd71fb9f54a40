/*
 * Opens the Facebook example menus on the host, clicks their buttons and searches the captured
 * console output. One test checks the status, app event and log lines for one event; the other
 * checks the lines printed for two app-link requests.
 */
using Xunit;
using static Play;

// Jobs 14 and 15: the Facebook example menus.
public class FacebookTests
{
	[Fact]
	public void AppEventsLogsTheEventWithItsDescription()
	{
		Host.Start("AppEvents");
		var output = Output();
		Do("click Log FB App Event");
		Assert.Contains("Status: Logged FB.AppEvent", output.ToString());
		Assert.Contains("fb_mobile_achievement_unlocked fb_description=Clicked 'Log AppEvent' button", output.ToString());
		Assert.Contains("Log: You may see results showing up at https://www.facebook.com/analytics/YOUR_FACEBOOK_APP_ID", output.ToString());
	}

	[Fact]
	public void AppLinksShowTheirResults()
	{
		Host.Start("AppLinks");
		var output = Output();
		Do("click Get App Link", "click Fetch Deferred App Link");
		// Splitting on a line gives one more piece than the number of times it occurs, so minus
		// one counts it. Both app-link clicks must print the empty-url result.
		Assert.Equal(2, output.ToString().Split("Status: Result: {\"url\":\"\"}").Length - 1);
		Assert.Equal(2, output.ToString().Split("Log: {\"url\":\"\"}").Length - 1);
	}
}
