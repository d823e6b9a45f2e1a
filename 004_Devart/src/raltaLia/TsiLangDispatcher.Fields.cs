// The fields of TsiLangDispatcher (the Delphi class declaration), which the converted file lacks.
using System;
using Borland.Vcl;

namespace raltaLia
{
    public partial class TsiLangDispatcher
    {
        /// <summary>
        /// Internal, not private, so the dispatcher's other partial parts reach them; no range is
        /// enforced here on the language numbers FActiveLanguage, FNumOfLanguages or
        /// FDefaultLanguage.
        /// </summary>
        internal TList FSIComponents;
        internal TStringList FLangNames;
        internal string FLanguage;
        internal int FActiveLanguage;
        internal int FNumOfLanguages;
        internal int FDefaultLanguage;
        internal bool FUseDefaultLanguage;
        internal string FFileName;
        internal TSIBFileManager FSIBManager;
        internal TTestModeInfo FTestModeInfo;
        internal bool FTestMode;
        internal int FTestPercentage;
        /// <summary>
        /// FOnLinkToDispatcher receives the sender and the TsiCustomLang being linked.
        /// </summary>
        internal TNotifyEvent FOnLanguageChanged;
        internal TLanguageChangingEvent FOnLanguageChanging;
        internal TLinkToDispatcherEvent FOnLinkToDispatcher;
        protected internal bool Disposed_;
    }
}
