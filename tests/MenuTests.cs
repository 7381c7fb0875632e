using Xunit;
using static Launch;

public class MenuTests
{
	[Fact]
	public void LaunchShowsTheSplashThenTheMainMenuWithCashAndScore()
	{
		var shows = Shows(new Launch("TotalCash=120", "TotalScore=45", "RateUS=1", "Social=1").Run("show;wait 3.5;show"));
		Assert.Contains("panels: SplashPanel\n", shows[0]);
		Assert.Contains("panels: MainMenuPanel\n", shows[1]);
		Assert.Contains("text CoinsText: 120\n", shows[1]);
		Assert.Contains("text ScoreText: 45\n", shows[1]);
	}
}
