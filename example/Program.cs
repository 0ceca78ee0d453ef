// The start: plays the browser page that loads the plug-in, which creates App and runs it.
namespace TreeViewTemplateSelector
{
    static class Program
    {
        static void Main()
        {
            new App().Run();
        }
    }
}
