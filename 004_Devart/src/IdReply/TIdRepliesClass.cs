/*
 * Alias-type descriptor whose GetOriginalType reports TIdReplies.RepliesTarget as the type it
 * stands for; instances carry no state at all.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using IdReply;

namespace IdReply
{
    public class TIdRepliesClass : TAliasTypeBase
    {
        public TIdRepliesClass()
        {
        }

        public Type GetOriginalType()
        {
            Type Result = typeof(TIdReplies.RepliesTarget);
            return Result;
        }
    }
}
