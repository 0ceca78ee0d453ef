using System;
using System.IO;
using System.Windows;
using TreeViewTemplateSelector;
using Xunit;

// Both tests swap the process's console, so they share one class and never run at once.
public class AppTests
{
    [Fact]
    public void StartShowsTheWholeTreeThroughThePageTemplates()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        new App().Run();
        // WriteLine ends lines with Environment.NewLine, so CRLF is folded to \n before comparing;
        // each level of depth adds two spaces of indent.
        Assert.Equal(
            "Top Organisation (expanded)\n  Person1 (selected)\n  Organisation 1.1 (expanded)\n" +
            "    Organisation 2.1 (expanded)\n      Organisation 3.1 (expanded)\n" +
            "    Person 1.1 (expanded)\n    Person 1.2 (expanded)\n",
            output.ToString().Replace("\r\n", "\n"));
    }

    [Fact]
    public void UnhandledErrorIsMarkedHandledAndThrownInTheHostPage()
    {
        var errors = new StringWriter();
        Console.SetOut(TextWriter.Null);
        Console.SetError(errors);
        var app = new App();
        var handled = false;
        // Application.Guard catches this, raises UnhandledException and rethrows only if no
        // handler set Handled, so Run returns normally here only when it was marked handled.
        app.Startup += delegate { throw new InvalidOperationException("say \"no\"\r\nnow"); };
        // Handlers run in the order they were added, so this one sees Handled as left by any
        // handler added earlier.
        app.UnhandledException += (sender, e) => handled = e.Handled;
        app.Run();
        Assert.True(handled);
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application say 'no'\\nnow", errors.ToString());
        Assert.Contains("UnhandledErrorIsMarkedHandledAndThrownInTheHostPage", errors.ToString());
    }
}

public class TypeTemplateSelectorTests
{
    [Fact]
    public void PicksTheTemplateByShortTypeNameElseNull()
    {
        var template = new DataTemplate();
        var selector = new TypeTemplateSelector();
        selector.TypedTemplates.Add(new TypedTemplate { TypeName = "PersonModel", DataTemplate = template });
        Assert.Same(template, selector.SelectTemplate(new PersonModel(), null));
        // Only PersonModel has a TypedTemplate, so any other type is expected to get null.
        Assert.Null(selector.SelectTemplate(new OrganisationModel(), null));
    }
}
