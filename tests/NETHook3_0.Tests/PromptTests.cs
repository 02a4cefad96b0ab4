/*
 * Checks that each PromptManager writer replaces the host's prompt text, and that doubles are
 * shown with the host's decimal count.
 */
using Dorriria.IO;
using Xunit;

/// <summary>PromptManager writing the host's prompt area.</summary>
[Collection("Host")]
public class PromptTests
{
    [Fact]
    public void EachWriterReplacesThePromptText()
    {
        Module1.ResetGraphics();
        PromptManager.WriteString("Pick a point");
        Assert.Equal("Pick a point", Module1.prompt_text);
        PromptManager.WriteInteger(42);
        Assert.Equal("42", Module1.prompt_text);
        // With the decimal count set to 3, 2.5 is shown as "2.500".
        Module1.n_places_an = 3;
        PromptManager.WriteDouble(2.5);
        Assert.Equal("2.500", Module1.prompt_text);
        PromptManager.Clear();
        Assert.Equal("", Module1.prompt_text);
    }
}
