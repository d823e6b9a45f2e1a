/*
 * Alias-type descriptor whose GetOriginalType reports TIdContext.ContextTarget as the type it
 * stands for; it holds no state.
 */
using System;
using Borland.Delphi;
using IdContext;

namespace IdContext
{
    public class TIdContextClass : TAliasTypeBase
    {
        public TIdContextClass()
        {
        }

        public Type GetOriginalType()
        {
            Type Result = typeof(TIdContext.ContextTarget);
            return Result;
        }
    }
}
