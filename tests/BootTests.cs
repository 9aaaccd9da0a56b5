/*
 * Starts the game on a fresh save and checks that the title and home screens show their starting
 * values with no exception.
 */
using Xunit;

public class BootTests
{
    [Fact]
    public void StartShowsTheHomeScreenWithTheTitleValues()
    {
        string output = GameProcess.Play("wait 5\ntree ViewTitle\ntree ViewHome/bottom");
        Assert.Contains("label \"30\"", output);
        Assert.Contains("label \"1000\"", output);
        Assert.Contains("btn_enter_pass", output);
        Assert.DoesNotContain("Exception", output);
    }
}
