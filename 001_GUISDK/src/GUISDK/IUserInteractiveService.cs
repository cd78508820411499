/*
 * Service contract for user-facing dialogs. It covers information and error messages,
 * confirmations, prompts that close after a timeout, and wait dialogs that run a
 * WaitDialog.WaitDialogAction. It also has a set of bool queries, each tied to one situation,
 * whose parameters carry the names or counts that situation involves. Two methods return a
 * UserChoiceInfo instead of a bool.
 */
using ClientDataCore;
using Gardalor.GUI;
using GUISDK.Controls;

namespace GUISDK
{
    public interface IUserInteractiveService : Gardalor.IService
    {
        void ShowInfo(string message);
        /// <summary>
        /// This overload takes extra params arguments. A call with only a string binds to the
        /// single-parameter overload above.
        /// </summary>
        void ShowInfo(string message, params object[] args);

        void ShowError(string message);

        bool GetUserConfirmation(string message, string title = null);
        /// <summary>
        /// timeoutSec is an int, so only whole values can be given. yesCaption defaults to null in
        /// this method and in the confirmation below.
        /// </summary>
        void ShowAutoClosedInfo(string text, int timeoutSec, string yesCaption = null);
        bool GetAutoClosedUserConfirmation(string text, int timeoutSec, string yesCaption = null);

        /// <summary>
        /// Both wait methods share one signature and both return a bool; only their names set them
        /// apart.
        /// </summary>
        bool TryShowWaitInfo(string statusText, WaitDialog.WaitDialogAction action);
        bool ShowWaitInfo(string statusText, WaitDialog.WaitDialogAction action);

      
        bool CanRemoveUser(string userName);
        bool CanRemoveUserGroup(string groupName, bool groupHasUsers, bool isBotServiceIntegrationUsingOrUsed, bool isGroupHasUnionUser);
        bool CanCloseWithoutSavingConfig();
        bool CanRestoreConfigFromBackup();
        bool CanTurnOffSyncDeviceArchiveAndMc();
        bool CanDoOperationRequiringRestart();
        bool CanDetachServerWithChannels(int channelsCount, int reservedChannelsCount, int replicChannelsCount);
        bool CanDetachServerWhenDetachedServerUnavailable();
        bool CanDetachServerWithUnsavedState();
        bool CanDetachServerWithNetworkLicense();
        bool CanOpenServerSettingsWithoutSavingFullConfig();
        bool CanDetachAllChannelsFromServers(int attachedChannelsCount, int attachedReservedChannelsCount);
        bool CanDetachAllReplicationChannelsFromServers(int attachedReplicationChannelsCount);
        bool CanDetachChannelFromServer(string channelName, string bindingType);
        bool CanCloseAfterConfigApplyingIsDone();
        bool CanSaveWithSomeUnavaliablePortsForCamera();
        bool CanDistributeCamerasBetweenServersAutomatically();
        bool CanDistributeCamerasBetweenReservedServersAutomatically();
        bool CanMakeServerMain(string newMainServerUrl);
        bool CanUnblockServer();
        bool CanDeleteElement();
        bool CanDeleteTask(string taskName);
        bool CanDeleteAction(string actionName);
        bool CanDeleteLocalView(string viewName);

        /// <summary>
        /// Both methods return a UserChoiceInfo rather than the bool used by the queries above.
        /// </summary>
        UserChoiceInfo AskUserAndRememberChoice(string question, string title);
        UserChoiceInfo ShowInfoAndRememberChoice(string question, string title);
    }
}
