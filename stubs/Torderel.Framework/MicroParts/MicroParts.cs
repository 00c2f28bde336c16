// Part of the replacement of the application framework Torderel.Framework: the contracts of the wizard, settings dialog
// and info dialog work items, implemented by the plug-in Torderel.Framework.MicroParts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;

namespace Torderel.Framework.MicroParts.Wizard
{
    public enum WizardNodeState
    {
        Normal,
        Ok,
        Hidden,
        Deactivated
    }

    public enum StartPosition
    {
        Manual,
        CenterScreen,
        WindowsDefaultLocation,
        WindowsDefaultBounds,
        CenterParent
    }

    public enum WizardMode
    {
        Wizard,
        Classic
    }

    // A page of the wizard; nodes are told apart by reference, keys may repeat.
    public class WizardNode
    {
        public WizardNode(string key, string title, ISmartPart page, string infoText, WizardNodeState state)
        {
            Key = key;
            Title = title;
            Page = page;
            InfoText = infoText;
            State = state;
        }

        public string Key { get; }

        public string Title { get; }

        public ISmartPart Page { get; }

        public string InfoText { get; }

        public WizardNodeState State { get; set; }
    }

    public class WizardCancelSelectionEventArgs : CancelEventArgs
    {
        public WizardCancelSelectionEventArgs(WizardNode currentNode, WizardNode nodeToSelect)
        {
            CurrentNode = currentNode;
            NodeToSelect = nodeToSelect;
        }

        public WizardNode CurrentNode { get; }

        public WizardNode NodeToSelect { get; }
    }

    public interface IWizardWorkItem
    {
        string Title { get; set; }

        string SettingsKey { get; set; }

        WizardMode Mode { get; set; }

        StartPosition InitialStartPosition { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        int MinWidth { get; set; }

        int MinHeight { get; set; }

        int PictureBoxWidth { get; set; }

        int InfoTextHeight { get; set; }

        string FinishButtonText { get; set; }

        bool FinishButtonAlwaysEnabled { get; set; }

        bool ShowStartPage { get; set; }

        bool ShowEndPage { get; set; }

        bool ShowInTaskbar { get; set; }

        // Null shows the wizard in its own window.
        IWorkspace Workspace { get; set; }

        event EventHandler WizardFinished;

        // Raised before another node becomes visible; Cancel keeps the current one.
        event EventHandler<WizardCancelSelectionEventArgs> StepSelected;

        WizardNode AddNode(string key, string title, ISmartPart page, string infoText, WizardNodeState state);

        void ClearNodes();

        // Rebuilds the step list from the node on, after node states changed.
        void UpdateTree(WizardNode node);

        // Shows the wizard modally; returns when it is closed.
        void RunWizard();
    }
}

namespace Torderel.Framework.MicroParts.SettingsDialog
{
    public enum OptionsDialogStyleType
    {
        Standard,
        NavigationTree
    }

    public class OptionsDialogSize
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public int MinWidth { get; set; }

        public int MinHeight { get; set; }
    }

    public class OptionsDialogStyleProperties
    {
        public OptionsDialogSize DialogSize { get; } = new OptionsDialogSize();

        public int MaximumTreeWidth { get; set; }

        public OptionsDialogStyleType OptionsStyleType { get; set; }

        public bool ShowResetButton { get; set; }
    }

    public class SettingsDialogEventArgs : EventArgs
    {
    }

    // Published on the topic "topic://Torderel.Framework.MicroParts.SettingsDialog.PageSwitching".
    public class SettingsDialogPageSwitchingEventArgs : EventArgs
    {
        public SettingsDialogPageSwitchingEventArgs(ISettingsDialogItem currentItem, ISettingsDialogItem nextItem)
        {
            CurrentItem = currentItem;
            NextItem = nextItem;
        }

        public ISettingsDialogItem CurrentItem { get; }

        public ISettingsDialogItem NextItem { get; }
    }

    // A node of the settings page tree.
    public interface ISettingsDialogItem
    {
        string Key { get; }

        string Title { get; }

        string SmartPartKey { get; }

        string Description { get; set; }

        // The page's view once it has been built, else null.
        ISmartPart SmartPart { get; }

        IList<ISettingsDialogItem> Items { get; }

        ISettingsDialogItem AddItem(string key, string title, string smartPartKey);
    }

    public interface ISettingsDialogWorkItem
    {
        string MainViewName { get; set; }

        string SettingsKey { get; set; }

        OptionsDialogStyleProperties StyleProperties { get; set; }

        event EventHandler<SettingsDialogEventArgs> SaveSettings;

        event EventHandler ResetSettings;

        ISettingsDialogItem CreateRootItem(string title, string key);

        // Modal; OK saves the pages and raises SaveSettings.
        void ShowDialog();
    }
}

namespace Torderel.Framework.MicroParts.InfoDialog
{
    public class InfoDialogColumnHeaderData
    {
        public InfoDialogColumnHeaderData(string caption, int width)
        {
            Caption = caption;
            Width = width;
        }

        public string Caption { get; }

        public int Width { get; }
    }

    public interface IInfoDialogData
    {
        string ApplicationName { get; set; }

        string CopyrightText { get; set; }

        IList<InfoDialogColumnHeaderData> ComponentColumnHeader { get; }

        IList<object[]> ComponentInfo { get; }
    }

    public interface IInfoDialogWorkItem
    {
        IInfoDialogData InfoData { get; }

        // Shows the dialog modally.
        void Run();
    }
}
