/*
 * Trims the ribbon of a rich edit control when the behavior first attaches: listed ribbon pages
 * and Home groups get remove actions, and four ribbon settings are forced through update actions.
 * Both kinds of action go into the control's RibbonActions collection, removals first, then
 * updates, before the base hook-up runs. The two static lists are shared by all instances, and
 * each control is given fresh UpdateAction copies.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.RichEdit;
using CYLATRO.Wawi.Style.Behaviors;

namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl
{
  public class RibbonMessageEditModeBehavior : BehaviorBase<DevExpress.Xpf.RichEdit.RichEditControl>
  {
    /// <summary>
    /// Names of ribbon pages and Home-page groups to drop; RemoveOptions turns each one into its
    /// own RemoveAction.
    /// </summary>
    private static readonly List<string> ElementNamesForRemoval = new List<string>
    {
      "RibbonPage_File",
      "RibbonPage_Insert",
      "RibbonPage_References",
      "RibbonPage_Review",
      "RibbonPage_View",
      "RibbonPage_MailMerge",
      "RibbonPage_PageLayout",
      "RibbonGroup_Home_Clipboard",
      "RibbonGroup_Home_Editing",
      "RibbonGroup_Home_Styles"
    };

    /// <summary>
    /// All four entries target the ribbon part itself: they hide the quick access toolbar and the
    /// application button, switch to the slim style and collapse the header. These act as templates
    /// that UpdateOptions copies rather than adds directly.
    /// </summary>
    private static readonly List<UpdateAction> UpdateActions = new List<UpdateAction>
    {
      new UpdateAction
      {
        ElementName = "PART_RibbonControl",
        Property = RibbonControl.ToolbarShowModeProperty,
        Value = RibbonQuickAccessToolbarShowMode.Hide
      },
      new UpdateAction
      {
        ElementName = "PART_RibbonControl",
        Property = RibbonControl.ShowApplicationButtonProperty,
        Value = false
      },
      new UpdateAction
      {
        ElementName = "PART_RibbonControl",
        Property = RibbonControl.RibbonStyleProperty,
        Value = RibbonStyle.OfficeSlim
      },
      new UpdateAction
      {
        ElementName = "PART_RibbonControl",
        Property = RibbonControl.RibbonHeaderVisibilityProperty,
        Value = RibbonHeaderVisibility.Collapsed
      }
    };

    protected override void OnFirstHookUp(DevExpress.Xpf.RichEdit.RichEditControl target)
    {
      RemoveOptions(target);
      UpdateOptions(target);
      base.OnFirstHookUp(target);
    }

    private void RemoveOptions(DevExpress.Xpf.RichEdit.RichEditControl target)
    {
      foreach (var elementName in ElementNamesForRemoval)
      {
        target.RibbonActions.Add(new RemoveAction { ElementName = elementName });
      }
    }

    private void UpdateOptions(DevExpress.Xpf.RichEdit.RichEditControl target)
    {
      //save the already existing actions for further use
      var existingUpdateActions = target.RibbonActions.OfType<UpdateAction>().ToList();

      //add our rules to the active actions collection
      foreach (var updateAction in UpdateActions)
      {
        //remove the already existing action for that element, we will use our own that we defined here
        var existingUpdateAction = existingUpdateActions.FirstOrDefault(x => x.ElementName.Equals(updateAction.ElementName) && x.Property.Equals(updateAction.Property));
        // A match needs both the same element name and the same dependency property, so an
        // existing action for a different property of the ribbon stays in place.
        if (existingUpdateAction != null)
          target.RibbonActions.Remove(existingUpdateAction);

        // A separate copy of each shared static UpdateAction definition is added to every control
        // this behavior is attached to.
        target.RibbonActions.Add(new UpdateAction
        {
          ElementName = updateAction.ElementName,
          Property = updateAction.Property,
          Value = updateAction.Value
        });
      }
    }
  }
}
