/*
 * Checks two scripts directly, without a scene or frames: how QuestionData splits one
 * comma-separated line, and that the input wrapper builds from its JSON with its map disabled
 * until Enable.
 */
using System.Linq;
using Xunit;

public class ScriptsTests
{
    [Fact]
    public void QuestionDataPairsEachAnswerWithItsPointsInOrder()
    {
        // The line gives the troll flag, the count, the three answers, then their points in the
        // same order, so Dog pairs with 50.
        QuestionData question = new QuestionData("t,3,Dog,Cat,Fish,50,30,20");

        Assert.True(question.is_troll);
        Assert.Equal(3, question.how_many_answers);
        Assert.Equal(new[] { "Dog:50", "Cat:30", "Fish:20" }, question.answer_list.Select(answer => answer.answer + ":" + answer.points));
        Assert.False(new QuestionData("f,1,Tea,70").is_troll);
    }

    [Fact]
    public void HostControllInputBuildsFromItsJsonAndEnablesItsMap()
    {
        HostControllInput input = new HostControllInput();

        Assert.Same(input.asset.FindAction("RevealAnswer1"), input.HostControll.RevealAnswer1);
        Assert.False(input.HostControll.enabled);
        input.Enable();
        Assert.True(input.HostControll.enabled);
    }
}
