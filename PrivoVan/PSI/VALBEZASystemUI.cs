/*
 * Shows the loaded system as a tree and lets the user open device windows and start or stop the
 * element picked in the tree. The system's added, loaded and cleared events rebuild or empty the
 * tree. Clicks on the tree set the shared `selected` field, raise NodeSelectionChanged, and open
 * or re-show a board or loop window kept in the node's UI slot. The Start and Stop menu items act
 * on `selected` through StartSystem and StopSelected, and RefreshIcons sets each node's go/stop
 * image from its element's IsActive state after most of these steps.
 */
namespace PrivoVan.PSI {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using PrivoVan;
    using PrivoVan.PSI;
    using PrivoVan.PSI.Boards;
    using PrivoVan.PSI.Boards.UI;
    using PrivoVan.PSI.Loops;
    using PrivoVan.PSI.Loops.UI;
    using PrivoVan.PSI.Panels;
    using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;
    using PrivoVan.UI.WindowsForms;

    [ComVisible(false)]
    public class VALBEZASystemUI : valbezaForm {
        /// <summary>
        /// Raised with the element picked by a click, again after Start or Stop from the context
        /// menu, and with the first loop when a loaded system selects it.
        /// </summary>
        public event NodeSelectionHandler NodeSelectionChanged;

        /// <summary>
        /// Holds the last dialog opened by NewSystemUI; each call replaces it with a fresh dialog.
        /// </summary>
        private NewSystem newSystem;
        /// <summary>
        /// Holds the last dialog opened by NewLoopUI; each call replaces it with a fresh dialog
        /// bound to SelectedSystem.
        /// </summary>
        private AddNewLoop addNewLoop;
        /// <summary>
        /// Element last picked in the tree; StartSystem, StopSelected and both menu handlers act on
        /// it. Each click on a node that has an element sets it, and so does a system load that has
        /// at least one loop.
        /// </summary>
        private PSIElement selected;
        private VALBEZASystem _selectedSystem;
        /// <summary>
        /// The setter only swaps the reference. Handlers added in HookUpEvents stay on the system
        /// that was current then, and UnhookEvents removes them from whichever system is current
        /// when it runs.
        /// </summary>
        public VALBEZASystem SelectedSystem {
            get {
                return _selectedSystem;
            }
            set {
                _selectedSystem = value;
            }
        }

        [ComVisible(false)]
        public delegate void NodeSelectionHandler(PSIElement node);
        /// <summary>
        /// RefreshIcons uses its four images by index: 0 and 1 for active and inactive loop-level
        /// nodes, 2 and 3 for active and inactive boards.
        /// </summary>
        private System.Windows.Forms.ImageList GoStopImageList;
        private IContainer components = null;
        private ContextMenu ContextMenu1;
        private MenuItem StartMenuItem;
        private MenuItem StopMenuItem;
        private MenuItem menuItem1;
        private valbezaTreeControl valbezaTreeControl1;

        /// <summary>
        /// Wires the tree's click events and image list and stores the system. Subscribing to the
        /// system's own events is left to HookUpEvents.
        /// </summary>
        public VALBEZASystemUI(VALBEZASystem system) {
            this.InitializeComponent();
            this.valbezaTreeControl1.NodeDoubleClicked += this.NodeDoubleClicked;
            this.valbezaTreeControl1.NodeSingleClicked += this.NodeSingleClicked;
            this.valbezaTreeControl1.NodeRightClicked += this.NodeRightClicked;
            // The tree must use this list so that the ImageIndex values set in RefreshIcons pick
            // images from GoStopImageList.
            this.valbezaTreeControl1.Tree.ImageList = this.GoStopImageList;
            this.valbezaTreeControl1.Tree.HotTracking = true;
            this._selectedSystem = system;
        }

        /// <summary>
        /// Reads _selectedSystem, so it only works after the constructor has stored the system.
        /// UnhookEvents must later run against the same system instance to take these handlers off.
        /// </summary>
        protected override void HookUpEvents() {
            this._selectedSystem.ElementAdded += this.System_ElementAdded;
            this._selectedSystem.SystemLoaded += this.System_SystemLoaded;
            this._selectedSystem.SystemCleared += this.System_SystemCleared;
            base.HookUpEvents();
        }

        /// <summary>
        /// Mirror of HookUpEvents. If SelectedSystem was replaced in between, the removal runs on
        /// the new system and the old one keeps its handlers.
        /// </summary>
        protected override void UnhookEvents() {
            this._selectedSystem.ElementAdded -= this.System_ElementAdded;
            this._selectedSystem.SystemLoaded -= this.System_SystemLoaded;
            this._selectedSystem.SystemCleared -= this.System_SystemCleared;
            base.UnhookEvents();
        }

        /// <summary>
        /// A necessary function to allow docking of windows.
        /// </summary>
        /// <param name="form">The parent form the winow will be attached to.</param>
        public void SetMdiParent(Form form) {
            this.MdiParent = form;
            this.TopLevel = false;
        }

        /// <summary>
        /// Empties the system's loops and renames the window. Name is set directly, but the caption
        /// goes through BeginInvokeSafe so that callers on other threads can use this method.
        /// </summary>
        public void NewSystem(string name) {
            this.SelectedSystem.ClearLoops();
            this.Name = name;
            this.BeginInvokeSafe(delegate { this.Text = name; });
        }

        /// <summary>
        /// Clears the system before adding, so afterwards the system holds only the given loops.
        /// </summary>
        public void NewSystem(string name, List<VALBEZALoop> loops) {
            this.NewSystem(name);
            this._selectedSystem.AddLoops(loops);
        }

        /// <summary>
        /// Opens the new-system dialog as a non-top-level child of the MDI parent. MdiParent must
        /// already be set, because its size is read for placement.
        /// </summary>
        public void NewSystemUI() {
            this.newSystem = new NewSystem(this);
            this.newSystem.TopMost = true;
            this.newSystem.TopLevel = false;
            this.newSystem.Parent = this.MdiParent;
            this.newSystem.StartPosition = FormStartPosition.Manual;
            // Centred horizontally and lifted 100 pixels above the vertical centre. For example, a
            // 1000x800 parent and a 300x200 dialog give x = 500-150 = 350 and y = 400-100-100 =
            // 200.
            this.newSystem.Location = new Point(this.MdiParent.Width / 2 - this.newSystem.Size.Width / 2, this.MdiParent.Height / 2 - this.newSystem.Size.Height / 2 - 100);
            this.newSystem.Show();
        }

        /// <summary>
        /// Same placement as NewSystemUI, for the add-loop dialog bound to the current system.
        /// MdiParent must already be set here as well.
        /// </summary>
        public void NewLoopUI() {
            this.addNewLoop = new AddNewLoop(this.SelectedSystem);
            this.addNewLoop.TopMost = true;
            this.addNewLoop.TopLevel = false;
            this.addNewLoop.Parent = this.MdiParent;
            this.addNewLoop.StartPosition = FormStartPosition.Manual;
            this.addNewLoop.Location = new Point(this.MdiParent.Width / 2 - this.addNewLoop.Size.Width / 2, this.MdiParent.Height / 2 - this.addNewLoop.Size.Height / 2 - 100);
            this.addNewLoop.Show();
        }



        /// <summary>
        /// Start is enabled only while the element is inactive and Stop only while it is active, so
        /// exactly one of the two is usable.
        /// </summary>
        private void EnableStartStopControls(bool active) {
            if (this.StartMenuItem != null) {
                this.StartMenuItem.Enabled = !active;
            }

            if (this.StopMenuItem != null) {
                this.StopMenuItem.Enabled = active;
            }
        }

        /// <summary>
        /// Right-click selects the element and opens the Start/Stop menu at the click point, with
        /// the menu state matching the element. A node without an element, such as Passive Devices,
        /// does nothing. Icons are not refreshed here.
        /// </summary>
        private void NodeRightClicked(PSITreeNode node) {
            PSIElement element = node.element;
            if (element != null) {
                this.selected = element;
                OnNodeSelectionChanged(element);
                EnableStartStopControls(element.IsActive());
                if (this.ContextMenu1 != null) {
                    this.ContextMenu1.Show(this.valbezaTreeControl1.Tree, this.valbezaTreeControl1.ClickCoordinates);
                }
            }
        }

        /// <summary>
        /// Single-click selects the element. For a board, the first click builds its window and
        /// stores it in node.UI, and later clicks re-show the stored window. The element-less
        /// Passive Devices node opens a new PassiveDevices window on every click. Icons are
        /// refreshed in every case.
        /// </summary>
        private void NodeSingleClicked(PSITreeNode node) {
            PSIElement element = node.element;
            if (element != null) {
                this.selected = element;
                this.OnNodeSelectionChanged(element);

                // The window class is chosen from DeviceType. Each case casts the element to the
                // board class for that type, so a board whose class does not match its DeviceType
                // throws InvalidCastException.
                if (element is VALBEZABoard && node.UI == null) {
                    VALBEZABoard.PSIDeviceTypes type = ((VALBEZABoard)element).DeviceType;
                    VALBEZABoardUI boardUI = null;
                    switch (type) {
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400:
                            boardUI = new VALBEZA_I400BoardUI((VALBEZA_I400Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I404:
                            boardUI = new VALBEZA_I404BoardUI((VALBEZA_I404Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_IC101:
                            boardUI = new VALBEZA_IC101BoardUI((VALBEZA_IC101Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M40:
                            // Device type 2 is both the M40 and the M400; the board's class tells them apart.
                            if (element is VALBEZA_M400Board)
                                boardUI = new VALBEZA_M400BoardUI((VALBEZA_M400Board)element);
                            else
                                boardUI = new VALBEZA_M40BoardUI((VALBEZA_M40Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_D100:
                            boardUI = new VALBEZA_D100BoardUI((VALBEZA_D100Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_S100:
                            boardUI = new VALBEZA_S100BoardUI((VALBEZA_S100Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I3200:
                            boardUI = new VALBEZA_I3200BoardUI((VALBEZA_I3200Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_F100:
                            boardUI = new VALBEZA_F100BoardUI((VALBEZA_F100Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_F3200:
                            boardUI = new VALBEZA_F3200BoardUI((VALBEZA_F3200Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_E1223:
                            boardUI = new VALBEZA_E1223BoardUI((VALBEZA_E1223Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10:
                            boardUI = new VALBEZA_M10BoardUI((VALBEZA_M10Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10:
                            boardUI = new VALBEZA_B10BoardUI((VALBEZA_B10Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I200:
                            boardUI = new VALBEZA_I200BoardUI((VALBEZA_I200Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_N2400:
                            boardUI = new VALBEZA_N2400BoardUI((VALBEZA_N2400Board)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_H10:
                            boardUI = new VALBEZA_H10BoardUI((VALBEZA_H10Board)element);
                            break;
						case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_H20:
							boardUI = new VALBEZA_H20BoardUI((VALBEZA_H20Board)element);
							break;
						// An unknown type shows an error and leaves node.UI null, so the next
						// click tries again.
						default:
                            valbezaForm.displayException(new valbezaException("Unknown Board"));
                            break;
                    }
                    // Storing the window in node.UI is what makes later clicks re-show it rather
                    // than build another one. The Closed handler empties the slot again.
                    if (boardUI != null) {
                        boardUI.SetMdiParent(MdiParent);
                        node.UI = boardUI;
                        boardUI.Closed += this.boardUI_Closed;
                        boardUI.ShowUI();
                    }
                } else if (element is VALBEZABoard && node.UI != null && node.UI is VALBEZABoardUI) {
                    ((VALBEZABoardUI)node.UI).ShowUI();
                }

                // Keeps the menu items in line with the clicked element, even though this click
                // did not open the menu.
                EnableStartStopControls(element.IsActive());

            } else if (node.Text == "Passive Devices") {
                PassiveDevices passives = new PassiveDevices();
                passives.SetMdiParent(this.MdiParent);
                passives.Show();
            }

            this.RefreshIcons();
        }

        /// <summary>
        /// Board windows sit at depth two under a plain loop (root, board) and at depth three
        /// under a loop controller (root, loop, board).
        /// </summary>
        void boardUI_Closed(object sender, EventArgs e) {
            ((Form)sender).Closed -= boardUI_Closed;
            // Every slot that still holds the closed form is set to null, so the next click on
            // that node builds a new window instead of re-showing a closed one.
            foreach (PSITreeNode parent in this.valbezaTreeControl1.Tree.Nodes) {
                foreach (PSITreeNode await in parent.Nodes) {
                    if (await.UI == sender) {
                        await.UI = null;
                    }
                    foreach (PSITreeNode child in await.Nodes) {
                        if (child.UI == sender) {
                            child.UI = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-click selects the element. For a loop controller, the first double-click builds
        /// its loop window and stores it in node.UI, and later ones re-show it. Other elements only
        /// update the selection and the menu state.
        /// </summary>
        private void NodeDoubleClicked(PSITreeNode node) {
            PSIElement element = node.element;
            if (element != null) {
                this.selected = element;
                this.OnNodeSelectionChanged(element);
                if (element is VALBEZALoopController && node.UI == null) {
                    VALBEZABoard.PSIDeviceTypes type = ((VALBEZALoopController)element).Type;
                    VALBEZALoopUI loopUI = null;
                    // All four A500 variants share one window class and one controller type for
                    // the cast.
                    switch (type) {
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500:
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_R5T5:
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_T10:
						case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC:
							loopUI = new VALBEZA_A500LoopControllerUI((VALBEZA_A500LoopController)element);
                            break;
                        case VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A300:
                            loopUI = new VALBEZA_A300LoopControllerUI((VALBEZA_A300LoopController)element);
                            break;
                        default:
                            valbezaForm.displayException(new valbezaException("Unknown Board"));
                            break;
                    }
                    if (loopUI != null) {
                        loopUI.SetMdiParent(MdiParent);
                        node.UI = loopUI;
                        loopUI.Closed += this.loopUI_Closed;
                        loopUI.ShowUI();
                    }
                } else if (element is VALBEZALoopController && node.UI != null && node.UI is VALBEZALoopUI) {
                    ((VALBEZALoopUI)node.UI).ShowUI();
                }
                
                EnableStartStopControls(element.IsActive());
            }

            this.RefreshIcons();
        }

        /// <summary>
        /// Loop controllers appear only as root nodes, so only the root level is searched. Unlike
        /// boardUI_Closed, this handler stays attached to the closed form.
        /// </summary>
        void loopUI_Closed(object sender, EventArgs e) {
            foreach (PSITreeNode parent in valbezaTreeControl1.Tree.Nodes) {
                if (parent.UI == sender) {
                    parent.UI = null;
                }
            }
        }

        /// <summary>
        /// Closing the window turns into minimising unless the application itself is closing, so
        /// this window and its tree stay alive for the whole session.
        /// </summary>
        private void On_Closing(object sender, CancelEventArgs e) {
            if (!PSIApp.Closing) {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Every added element leads to a full tree rebuild. The rebuild goes through
        /// ClearSystemTree, which closes every board and loop window stored in the tree.
        /// </summary>
        private void System_ElementAdded(PSIElement element) {
            this.InitializeTreeControl();
            // If the element is an 8 bit loop, hook up the loop broken event so that
            // if the loop breaks, this window will display an error.
            if (element is VALBEZALoop8Bit) {
                ((VALBEZALoop8Bit)element).LoopBroken += this.loop_LoopBroken;
            }
        }

        /// <summary>
        /// Rebuilds the tree, then queues a UI-thread step. When both the tree and the loop list
        /// are non-empty, that step expands all nodes, selects the first root node and makes the
        /// first loop the selected element.
        /// </summary>
        private void System_SystemLoaded(object sender, EventArgs e) {
            this.InitializeTreeControl();
            this.BeginInvokeSafe(delegate {
                if (this.valbezaTreeControl1.Tree.Nodes.Count > 0 && this.SelectedSystem.Loops.Count > 0) {
                    this.valbezaTreeControl1.Tree.ExpandAll();
                    this.valbezaTreeControl1.Tree.SelectedNode = this.valbezaTreeControl1.Tree.Nodes[0];
                    this.selected = this.SelectedSystem.Loops[0];
                    OnNodeSelectionChanged(this.selected);
                }
            });

            // If the element is an 8 bit loop, hook up the loop broken event so that
            // if the loop breaks, this window will display an error. Loops added one by one were
            // hooked in System_ElementAdded already, so the handler is taken off first.
            foreach (VALBEZALoop loop in this._selectedSystem.Loops) {
                if (loop is VALBEZALoop8Bit) {
                    ((VALBEZALoop8Bit)loop).LoopBroken -= this.loop_LoopBroken;
                    ((VALBEZALoop8Bit)loop).LoopBroken += this.loop_LoopBroken;
                }
            }
        }

        /// <summary>
        /// Can be raised on a worker thread, so the message box is shown through BeginInvokeSafe
        /// with this window as its owner.
        /// </summary>
        private void loop_LoopBroken(string error) {
            this.BeginInvokeSafe(delegate {
                MessageBox.Show(this, error, "Loop Broken!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        /// <summary>
        /// Works depth-first. It closes the node's window and empties the slot before descending
        /// into the children, so no window survives in any nested node.
        /// </summary>
        private void NodeUIDisposeRecursive(PSITreeNode node) {
            Form UI = node.UI;
            if (UI != null) {
                UI.Close();
                node.UI = null;
            }

            foreach (PSITreeNode n in node.Nodes) {
                this.NodeUIDisposeRecursive(n);
            }
        }

        private void System_SystemCleared(object sender, EventArgs e) {

            this.ClearSystemTree();
        }

        /// <summary>
        /// When called off the UI thread, it queues itself and returns at once, so the clearing
        /// happens later on the UI thread rather than before this call returns.
        /// </summary>
        private void ClearSystemTree() {
            if (this.InvokeRequiredEx) {
                this.BeginInvokeSafe(this.ClearSystemTree);
            }
            else {
                foreach (PSITreeNode n in this.valbezaTreeControl1.Tree.Nodes) {
                    this.NodeUIDisposeRecursive(n);
                }
                // The windows are closed before the nodes are removed, because the nodes hold the
                // only references to them here.
                this.valbezaTreeControl1.Tree.Nodes.Clear();
            }
        }

        /// <summary>
        /// Builds root → boards for a plain loop and root → sub-loops → boards for a loop
        /// controller. For example, a controller whose loops are [L1 with 2 boards, null, L2 with 1
        /// board] gets two children holding 2 and 1 boards, and a plain loop with 3 boards gets 3
        /// board children.
        /// </summary>
        private void InitializeTreeControl() {
            List<VALBEZALoop> loops = this.SelectedSystem.Loops;
            this.ClearSystemTree();

            TreeNode selectNode = null;
            for (int i = 0; i < loops.Count; i++) {
                VALBEZALoop[] parentLoops;
                // True for loop controllers, which are the roots that get an extra sub-loop level.
                bool isParentNodeAssigned = loops[i] is VALBEZALoopController;
                List<TreeNode> currentParentLoopBoardDevices = new List<TreeNode>();
                if (isParentNodeAssigned) {
                    parentLoops = ((VALBEZALoopController)loops[i]).loops;
                }
                else {
                    // A plain loop is wrapped in a one-element array, so the same inner loop
                    // handles both shapes.
                    parentLoops = new VALBEZALoop[1] { loops[i] };
                }

                for (int j = 0; j < parentLoops.Length; j++) {
                    VALBEZALoop currentLoops = parentLoops[j];
                    PSITreeNode[] parentChildren = null;
                    if (isParentNodeAssigned) {
                        // Empty sub-loop slots of a controller are skipped. Only the controller
                        // path checks for null.
                        if (parentLoops[j] == null) {
                            continue;
                        }
                        // Sized to the board count and filled by index in the loop below, which
                        // keeps the boards in collection order.
                        parentChildren = new PSITreeNode[currentLoops.VALBEZABoardCollection.Count];
                    }

                    for (int k = 0; k < currentLoops.VALBEZABoardCollection.Count; k++) {
                        string name = ((PSIElement)(currentLoops.VALBEZABoardCollection[k])).Name;

                        // On the plain-loop path, boards become direct children of the root.
                        if (!isParentNodeAssigned) {
                            PSITreeNode node = new PSITreeNode(name);
                            node.element = currentLoops.VALBEZABoardCollection[k];
                            currentParentLoopBoardDevices.Add(node);
                        }
                        else {
                            parentChildren[k] = new PSITreeNode(name);
                            parentChildren[k].element = currentLoops.VALBEZABoardCollection[k];
                        }
                    }

                    if (isParentNodeAssigned) {
                        // On the controller path, each sub-loop becomes one child node that owns
                        // its boards.
                        PSITreeNode parentChildNode = new PSITreeNode(((PSIElement)currentLoops).Name, parentChildren);
                        parentChildNode.element = currentLoops;
                        currentParentLoopBoardDevices.Add(parentChildNode);
                    }

                }
                PSITreeNode parentNode = new PSITreeNode(((PSIElement)loops[i]).Name, currentParentLoopBoardDevices.ToArray());
                parentNode.element = loops[i];

                // Each root is added on the UI thread as soon as it is built.
                this.InvokeSafe(delegate {
                    this.valbezaTreeControl1.Tree.Nodes.Add(parentNode);
                });
            }

            // In factory mode, an extra root without an element is added. RefreshIcons skips it,
            // and NodeSingleClicked recognises it by its text.
            if (PSIApp.FactoryMode) {
                PSITreeNode passiveParentNode = new PSITreeNode("Passive Devices");

                this.InvokeSafe(delegate {
                    this.valbezaTreeControl1.Tree.Nodes.Add(passiveParentNode);
                });
            }

            // This needs to be done last or the InitializeTreeControl() will cause it to clear
            // when the first node is added to it
            if (selectNode != null) {
                MethodInvoker setSelectedNode = new MethodInvoker(() => this.valbezaTreeControl1.Tree.SelectedNode = selectNode);
                this.BeginInvokeSafe(setSelectedNode);
            }

            // Sets the go/stop images for the freshly built nodes.
            this.RefreshIcons();
        }

        /// <summary>
        /// Marshals itself to the UI thread when needed. For example, an active controller root
        /// gets image 0, an inactive sub-loop under it gets 1 and an active board gets 2. Under a
        /// plain loop, the root's direct children are boards and get 2 or 3.
        /// </summary>
        public void RefreshIcons() {
            if (this.InvokeRequiredEx) {
                this.BeginInvokeSafe(this.RefreshIcons);
            }
            else {
                for (int i = 0; i < valbezaTreeControl1.Tree.Nodes.Count; i++) {
                    PSITreeNode parent = (PSITreeNode)this.valbezaTreeControl1.Tree.Nodes[i];
                    PSIElement parentElement = parent.element;

                    // A root with no element, such as Passive Devices, is skipped together with
                    // its children.
                    if (parentElement == null) {
                        continue;
                    }

                    if (parentElement.IsActive()) {
                        parent.ImageIndex = 0;
                        parent.SelectedImageIndex = 0;
                    }
                    else {
                        parent.ImageIndex = 1;
                        parent.SelectedImageIndex = 1;
                    }
                    for (int j = 0; j < parent.Nodes.Count; j++) {
                        PSITreeNode await = (PSITreeNode)parent.Nodes[j];
                        PSIElement awaitElement = await.element;

                        // The kind of root decides how deep the boards sit: one level down for a
                        // plain loop and two levels down under a controller.
                        if (parentElement is VALBEZALoopController) {
                            if (awaitElement.IsActive()) {
                                await.ImageIndex = 0;
                                await.SelectedImageIndex = 0;
                            }
                            else {
                                await.ImageIndex = 1;
                                await.SelectedImageIndex = 1;
                            }
                            for (int k = 0; k < await.Nodes.Count; k++) {
                                PSITreeNode child = (PSITreeNode)await.Nodes[k];
                                PSIElement childElement = child.element;

                                if (childElement.IsActive()) {
                                    child.ImageIndex = 2;
                                    child.SelectedImageIndex = 2;
                                }
                                else {
                                    child.ImageIndex = 3;
                                    child.SelectedImageIndex = 3;
                                }
                            }
                        }
                        else {
                            if (awaitElement.IsActive()) {
                                await.ImageIndex = 2;
                                await.SelectedImageIndex = 2;
                            }
                            else {
                                await.ImageIndex = 3;
                                await.SelectedImageIndex = 3;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Only the selected element is started. For a loop, the comms link is initialised,
        /// channels are assigned and acquisition is started before the same three steps run on the
        /// loop itself. Only a valbezaException returns false, and any other exception propagates.
        /// </summary>
        public bool StartSystem() {
            // A loop behind a controller skips the comms step. Any other loop brings its comms up
            // first, then itself, in the order initialise, assign channels, start.
            if (this.selected is VALBEZALoop) {
                VALBEZALoop loop = (VALBEZALoop)this.selected;

                try {
                    // A loop behind a controller talks through the controller's link, which stays open.
                    if (!(loop is VALBEZALoop9Bit)) {
                        loop.Comms.InitializeHardware();
                        loop.Comms.assignChannels();
                        loop.Comms.startAcquisition();
                    }
                    loop.InitializeHardware();
                    loop.assignChannels();
                    loop.startAcquisition();
                }
                catch (valbezaException ex) {
                    valbezaForm.displayException(ex);
                    return false;
                }

            }
            else if (this.selected is VALBEZABoard) {
                VALBEZABoard board = (VALBEZABoard)this.selected;

                // sendIO is set before the loop check, so it stays true even when starting the
                // loop then fails. If the loop is already active, this flag is the only change.
                board.sendIO = true;
                // Starts the board's loop only if it is not running yet, using the same steps as
                // the loop branch.
                if (!board.Loop.IsActive()) {
                    {
                        VALBEZALoop loop = board.Loop;

                        try {
                            if (!(loop is VALBEZALoop9Bit)) {
                                loop.Comms.InitializeHardware();
                                loop.Comms.assignChannels();
                                loop.Comms.startAcquisition();
                            }
                            loop.InitializeHardware();
                            loop.assignChannels();
                            loop.startAcquisition();
                        }
                        catch (valbezaException ex) {
                            valbezaForm.displayException(ex);
                            return false;
                        }
                    }
                }
            }
            // Reached only on success, because both failure paths return before refreshing.
            this.RefreshIcons();
            return true;
        }

        /// <summary>
        /// Stopping shuts down in the reverse order of start: loop acquisition and hardware, then
        /// comms acquisition and hardware. With kill false, a board only stops sending I/O and
        /// its loop keeps running.
        /// </summary>
        public void StopSelected(bool kill) {
            // With nothing selected there is nothing to stop, and the icons are left as they are.
            if (this.selected == null) {
                return;
            }

            // With kill true, a selected board stops its whole loop, and sendIO is left as it was.
            // Any selection that is not a loop is cast to a board on this path.
            if (this.selected is VALBEZALoop || kill) {
                
                {
                    VALBEZALoop loop;
                    if (!(this.selected is VALBEZALoop)) {
                        VALBEZABoard board = (VALBEZABoard)this.selected;
                        loop = board.Loop;
                    } else {
                        loop = (VALBEZALoop)this.selected;
                    }
                    // The loop is stopped before its hardware is shut down.
                    loop.stopAcquisition();
                    loop.shutdownHardware();
                    // A loop behind a controller talks through the controller's link: it stays open for the others.
                    if (!(loop is VALBEZALoop9Bit)) {
                        loop.Comms.stopAcquisition();
                        loop.Comms.shutdownHardware();
                    }
                }
            }
            else if (this.selected is VALBEZABoard) {
                VALBEZABoard board = (VALBEZABoard)this.selected;
                board.sendIO = false;
            }

            this.RefreshIcons();
        }

        /// <summary>
        /// The result is ignored, because a failure has already been shown by StartSystem.
        /// </summary>
        private void StartMenuItem_Click(object sender, EventArgs e) {
            this.StartSystem();
            // The event is raised even if starting failed.
            this.OnNodeSelectionChanged(this.selected);
        }

        /// <summary>
        /// Passes kill false, so Stop on a board only turns off its I/O and leaves the loop
        /// running.
        /// </summary>
        private void StopMenuItem_Click(object sender, EventArgs e) {
            this.StopSelected(false);
            this.OnNodeSelectionChanged(this.selected);
        }

        /// <summary>
        /// Raises NodeSelectionChanged only if at least one handler is attached.
        /// </summary>
        protected void OnNodeSelectionChanged(PSIElement node) {
            if (this.NodeSelectionChanged != null) {
                this.NodeSelectionChanged(node);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns GoStopImageList, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the image list from resources, the context menu with Start (F1), Stop (F2) and a
        /// separator, and a tree that fills the form. It also wires Closing to On_Closing. The
        /// caption stays "Empty" until NewSystem sets it.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALBEZASystemUI));
            this.GoStopImageList = new System.Windows.Forms.ImageList(this.components);
            this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
            this.StartMenuItem = new System.Windows.Forms.MenuItem();
            this.StopMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.valbezaTreeControl1 = new PrivoVan.UI.WindowsForms.valbezaTreeControl();
            this.SuspendLayout();
            // 
            // GoStopImageList
            // 
            this.GoStopImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("GoStopImageList.ImageStream")));
            this.GoStopImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.GoStopImageList.Images.SetKeyName(0, "");
            this.GoStopImageList.Images.SetKeyName(1, "");
            this.GoStopImageList.Images.SetKeyName(2, "");
            this.GoStopImageList.Images.SetKeyName(3, "");
            // 
            // ContextMenu1
            // 
            this.ContextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.StartMenuItem,
            this.StopMenuItem,
            this.menuItem1});
            // 
            // StartMenuItem
            // 
            this.StartMenuItem.Index = 0;
            this.StartMenuItem.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.StartMenuItem.Text = "Start";
            this.StartMenuItem.Click += new System.EventHandler(this.StartMenuItem_Click);
            // 
            // StopMenuItem
            // 
            this.StopMenuItem.Index = 1;
            this.StopMenuItem.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.StopMenuItem.Text = "Stop";
            this.StopMenuItem.Click += new System.EventHandler(this.StopMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // valbezaTreeControl1
            // 
            this.valbezaTreeControl1.AutoScroll = true;
            this.valbezaTreeControl1.BackColor = System.Drawing.Color.Black;
            this.valbezaTreeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valbezaTreeControl1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valbezaTreeControl1.ForeColor = System.Drawing.Color.Black;
            this.valbezaTreeControl1.Location = new System.Drawing.Point(0, 0);
            this.valbezaTreeControl1.Name = "valbezaTreeControl1";
            this.valbezaTreeControl1.Size = new System.Drawing.Size(226, 494);
            this.valbezaTreeControl1.TabIndex = 0;
            // 
            // VALBEZASystemUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(226, 494);
            this.Controls.Add(this.valbezaTreeControl1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.Name = "VALBEZASystemUI";
            this.Opacity = 0.75;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Empty";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.On_Closing);
            this.ResumeLayout(false);

        }
    }
}
