/*
 * Extension lookups over the host's command bars: find a bar or a submenu by identifier, or find
 * the position of a button by command name or of a submenu by identifier. The find methods return
 * null when nothing matches, through FirstOrDefault.
 */
using System.Linq;
using Microsoft.Expression.Framework.UserInterface;
using Microsoft.Expression.Framework.Extensions;
using Microsoft.Expression.Framework.Extensions.Enumerable;

namespace ExpressionBlendAddin
{
  static class CommandBarExtensions
  {
    public static ICommandBar FindCommandBar(
      this ICommandBarCollection commandBars, string identifier)
    {
      return
        commandBars.OfType<ICommandBar>().FirstOrDefault(
          bar => bar.Identifier == identifier);
    }

    public static int FindCommandBarButtonIndex(this ICommandBarItemCollection items, string commandName)
    {
      return
        items.Cast<ICommandBarItem>().FindIndex(
          item => item is ICommandBarButton && ((ICommandBarButton)item).CommandName == commandName);
    }

	public static ICommandBarMenu FindCommandBarMenu(
      this ICommandBar commandBar, string identifier)
    {
      return
        commandBar.Items.OfType<ICommandBarMenu>().FirstOrDefault(
          bar => bar.Identifier == identifier);
    }

    public static int FindCommandBarMenuIndex(this ICommandBar commandBar, string identifier)
    {
      // Only menu entries are counted, with buttons and other items skipped, so the result is a
      // position among menus and not an index into Items.
      return commandBar.Items.OfType<ICommandBarMenu>().FindIndex(
          bar => bar.Identifier == identifier);
    }
  }
}
