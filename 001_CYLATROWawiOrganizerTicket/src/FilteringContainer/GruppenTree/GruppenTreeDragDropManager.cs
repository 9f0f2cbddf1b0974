/*
 * Controls drag and drop in a DevExpress tree whose nodes hold CheckableGruppeViewModel groups,
 * and switches it off for users without the required right, which is checked once in the
 * constructor. A drag cannot start on the default group or on a group the current user is not
 * permitted to. During drag-over, the target type and the target group are checked first, and then
 * the dragged rows decide the outcome. Ticket-list entities may only go into a node, as a Move or
 * a Copy, while a single dragged group goes through parent and child checks that climb ancestors
 * through GruppenInTree. A drop onto a group that carries at least one group or ticket-list row is
 * passed to DropCommand.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList;
using CYLATRO.Wawi.UserManagement.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TreeListNode = DevExpress.Xpf.Grid.TreeListNode;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
    internal sealed class GruppenTreeDragDropManager : TreeListDragDropManager
    {
        /// <summary>
        /// Read once in the constructor and never updated, so a change of rights after construction
        /// is not seen by this instance.
        /// </summary>
        private readonly bool _userCanDragDrop;
        /// <summary>
        /// These are the target types accepted by OnDragOver; any other type is refused with no
        /// drop marker shown.
        /// </summary>
        private readonly List<DropTargetType> _permittedDropTargetTypes = new List<DropTargetType>
        {
            DropTargetType.InsertRowsBefore,
            DropTargetType.InsertRowsAfter,
            DropTargetType.InsertRowsIntoNode,
            DropTargetType.InsertRowsIntoGroup
        };

        public GruppenTreeDragDropManager()
        {
            // The parameterless constructor cannot receive dependencies, so the account service is
            // resolved here.
            var instanceResolver = new InstanceResolver();
            var userAccountService = instanceResolver.GetInstance<IUserAccountService>();

            _userCanDragDrop = userAccountService.AuthorizeCurrentUser(CYLATRO.Data.Contracts.TransferObjects.Authorization.BenutzerRecht.ErweiterterAbzug);
            // When the right is missing, both directions are turned off; OnStartDrag also refuses
            // the drag on the same flag.
            AllowDrag = _userCanDragDrop;
            AllowDrop = _userCanDragDrop;

            DragOver += OnDragOver;
            Drop += OnDrop;
            StartDrag += OnStartDrag;
        }

        /// <summary>
        /// Bound command that carries out the drop; OnDrop calls it without a null check, so it
        /// must be set before any drop with a valid payload.
        /// </summary>
        public static readonly DependencyProperty DropCommandProperty = DependencyProperty.Register(nameof(DropCommand), typeof(DropOnGruppeTreeCommand),
            typeof(GruppenTreeDragDropManager), new PropertyMetadata(default(DropOnGruppeTreeCommand))
        );

        /// <summary>
        /// Holds all groups in the tree; GetParents searches it by Identifier to climb from a group
        /// to its ancestors.
        /// </summary>
        public static readonly DependencyProperty GruppenInTreeProperty = DependencyProperty.Register(nameof(GruppenInTree), typeof(IDataSource<CheckableGruppeViewModel>),
            typeof(GruppenTreeDragDropManager), new PropertyMetadata(default(IDataSource<CheckableGruppeViewModel>))
        );

        public DropOnGruppeTreeCommand DropCommand
        {
            get => (DropOnGruppeTreeCommand)GetValue(DropCommandProperty);
            set => SetValue(DropCommandProperty, value);
        }

        public IDataSource<CheckableGruppeViewModel> GruppenInTree
        {
            get => (IDataSource<CheckableGruppeViewModel>)GetValue(GruppenInTreeProperty);
            set => SetValue(GruppenInTreeProperty, value);
        }

        private void OnStartDrag(object sender, TreeListStartDragEventArgs e)
        {
            if (!_userCanDragDrop)
            {
                e.CanDrag = false;
                return;
            }

            // Only group nodes are checked here; nodes with other content keep the CanDrag value
            // the base class gave them.
            if (e.Node.Content is CheckableGruppeViewModel labelViewModel)
            {
                if (labelViewModel.GruppeKey == LabelKeyConstants.Default || !labelViewModel.IsPermittedToCurrentUser)
                {
                    e.CanDrag = false;
                }
            }
        }

        private void OnDrop(object sender, TreeListDropEventArgs e)
        {
            var targetNode = e.TargetNode?.Content as CheckableGruppeViewModel;

            // Group rows arrive as tree nodes that wrap view models, while rows dragged in from a
            // ticket list arrive as TicketlisteEntity objects.
            var draggedBManagers = e.DraggedRows.OfType<TreeListNode>().Select(node => node.Content)
                .OfType<CheckableGruppeViewModel>().ToList();

            var draggedTicketlisten = e.DraggedRows.OfType<TicketlisteEntity>().ToList();


            if (targetNode is null)
            {
                return;
            }

            // For example, rows of any other type dropped onto a group leave both lists empty, so
            // the event stays unhandled.
            if (draggedBManagers.IsEmpty() && draggedTicketlisten.IsEmpty())
            {
                return;
            }

            // Marking the event handled keeps the base manager from applying its own drop, so only
            // the command changes the data.
            e.Handled = true;
            DropCommand.Execute(e);
        }

        private void OnDragOver(object sender, TreeListDragOverEventArgs e)
        {
            // Handled is set before any branch, so every refusal below also replaces the base
            // manager's own drag-over handling.
            e.Handled = true;

            if (!_permittedDropTargetTypes.Contains(e.DropTargetType))
            {
                e.ShowDropMarker = false;
                e.AllowDrop = false;
                // Resetting the destiny to None clears any Move or Copy indication left on the
                // source view by an earlier drag-over.
                e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.None);
                return;
            }

            var targetNode = e.TargetNode?.Content as CheckableGruppeViewModel;

            // A missing group target or the default group shows the marker but refuses the drop.
            if (targetNode == null || targetNode.GruppeKey == LabelKeyConstants.Default)
            {
                e.ShowDropMarker = true;
                e.AllowDrop = false;
                e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.None);
                return;
            }

            var draggedBManagers = e.DraggedRows.OfType<TreeListNode>().Select(node => node.Content)
                .OfType<CheckableGruppeViewModel>().ToList();
            var draggedTicketlisten = e.DraggedRows.OfType<TicketlisteEntity>().ToList();

            // Ticket lists take precedence: if any dragged row is a TicketlisteEntity, group rows
            // in the same drag are ignored.
            if (draggedTicketlisten.Any())
            {
                OnDragOverWithTickets(e);
            }
            else if (draggedBManagers.Any())
            {
                OnDragOverWithLabels(e, draggedBManagers, targetNode);
            }
            else
            {
                e.ShowDropMarker = false;
                e.AllowDrop = false;
                e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.None);
            }
        }


        private void OnDragOverWithTickets(TreeListDragOverEventArgs e)
        {
            // Tickets can only be put into a group, not placed before or after it; for example,
            // InsertRowsAfter shows the marker with AllowDrop false.
            if (!e.DropTargetType.Equals(DropTargetType.InsertRowsIntoNode))
            {
                e.ShowDropMarker = true;
                e.AllowDrop = false;
                e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.None);
            }
            else
            {
                // The modifier is read on every drag-over, so the user can switch between Move and
                // Copy in the middle of a drag.
                if (TicketListDragDropModifiers.UserWantsToReplaceGruppen())
                {
                    e.ShowDropMarker = true;
                    e.AllowDrop = true;
                    e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.Move);
                }
                else
                {
                    e.ShowDropMarker = true;
                    e.AllowDrop = true;
                    e.SourceManager.ViewInfo.SetValue(DragDropAction.DestinyProperty, DragDropDestiny.Copy);
                }
            }
        }

        /// <summary>
        /// Only ever clears AllowDrop; if no rule refuses the drop, the value set by the base
        /// manager stands.
        /// </summary>
        private void OnDragOverWithLabels(TreeListDragOverEventArgs e, List<CheckableGruppeViewModel> draggedLabels,
            CheckableGruppeViewModel dropTagetLabel)
        {
            if (!_permittedDropTargetTypes.Contains(e.DropTargetType))
            {
                e.AllowDrop = false;
                return;
            }

            // Only a single group can be moved; two or more dragged groups give null and are
            // refused, and so is dropping a group onto itself.
            var gruppe = draggedLabels.Count == 1 ? draggedLabels[0] : null;
            if (gruppe is null || gruppe.GruppeKey == dropTagetLabel.GruppeKey)
            {
                e.AllowDrop = false; //1 anderes Label oder mehrere
                return;
            }

            // GetParents returns the target and all its ancestors; dragging A onto its grandchild
            // C gives [C, B, A], which contains A, so the drop is refused.
            if (DraggedRowIsParentOfTargetRow(draggedLabels, GetParents(dropTagetLabel)))
            {
                e.AllowDrop = false; //2 Parent wird über Child gezogen
                return;
            }

            // True when the group is being placed beside the target (before or after it) rather
            // than into it.
            var droppingInside = new List<DropTargetType>
            {
                DropTargetType.InsertRowsBefore,
                DropTargetType.InsertRowsAfter
            }.Contains(e.DropTargetType);

            // Putting a group into the group that is already its parent is refused; before and
            // after placements go on to the later checks.
            if (DraggedRowIsDirectChildOfTargetRow(draggedLabels, dropTagetLabel) && !droppingInside)
            {
                e.AllowDrop = false; //3 child hat schon den richtigen Parent
                return;
            }

            // Into-node and into-group drops that got this far are allowed.
            if (!droppingInside)
            {
                return;
            }

            // Placing a group beside a target that has the same Parent is refused; two root
            // groups, both with a null Parent, also count as siblings here.
            if (DraggedRowHasSameParentAsTargetRow(draggedLabels, dropTagetLabel))
            {
                e.AllowDrop = false; //5 Kind wird reingezogen wo es schon ist 
                return;
            }
        }

        private static bool DraggedRowHasSameParentAsTargetRow(List<CheckableGruppeViewModel> draggedLabels,
            CheckableGruppeViewModel dropTagetLabel)
        {
            return draggedLabels.Any(draggedLabel => draggedLabel.Parent == dropTagetLabel.Parent);
        }

        private static bool DraggedRowIsDirectChildOfTargetRow(List<CheckableGruppeViewModel> draggedLabels,
            CheckableGruppeViewModel dropTagetLabel)
        {
            // Root groups (null Parent) never match; otherwise the target's Identifier is compared
            // with the Identifier of the dragged group's Parent.
            return draggedLabels.Any(draggedLabel =>
                draggedLabel.Parent != null && dropTagetLabel.GruppeKey.Identifier.Equals(draggedLabel.Parent.Identifier));
        }

        private static bool DraggedRowIsParentOfTargetRow(List<CheckableGruppeViewModel> draggedLabels,
            IList<int> parentsOfTargetLabel)
        {
            return draggedLabels.Any(draggedLabel => parentsOfTargetLabel.Contains(draggedLabel.GruppeKey.Identifier));
        }

        /// <summary>
        /// Returns the group's own Identifier followed by each ancestor's, nearest first; the walk
        /// stops at a group with no Parent or one whose parent is missing from GruppenInTree.
        /// </summary>
        private List<int> GetParents(CheckableGruppeViewModel labelViewModel)
        {
            var parentLabelKeys = new List<int>();
            var node = labelViewModel;
            while (node != null)
            {
                parentLabelKeys.Add(node.GruppeKey.Identifier);
                node = GruppenInTree.FirstOrDefault(labelInTree => node.Parent != null && labelInTree.GruppeKey.Identifier == node.Parent.Identifier);
            }

            return parentLabelKeys;
        }
    }
}
