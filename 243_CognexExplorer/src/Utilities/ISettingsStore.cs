/*
 * Persists and reloads user settings: the language, remote subnets, hand-entered targets and
 * recent actions. Each kind has a getter and a matching save method, though targets are saved as
 * IManualTarget and read back as ManualTarget.
 */
using Cognex.Explorer.CogNamer;
using Cognex.Explorer.Common.Model;
using Cognex.Explorer.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.Explorer.Utilities
{
    interface ISettingsStore
    {
        IEnumerable<RemoteSubnet> GetRemoteSubnets();
        String GetUsedLanguage();
        IEnumerable<ManualTarget> GetUserDefinedTargets();
        IEnumerable<UserAction> GetRecentActions();
        void SaveLanguage(LanguageModel languageModel);
        void SaveRemoteSubnets(IEnumerable<RemoteSubnet> remoteSubnets);
        void SaveUserDefinedTargets(IEnumerable<IManualTarget> targets);
        void SaveRecentActions(IEnumerable<UserAction> recentActions);
    }
}
