/*
 * Exposes members of TDALoader to callers outside it through static methods, each taking the
 * loader as Obj and reading or writing one member: the FDesignCreate flag, the Transaction
 * property, the FTransaction field, the AutoCommit property, or the result of UsedConnection. None
 * of these methods reads its Self parameter. The remaining methods forward TObject-style calls
 * such as Free, ClassType, ClassName and InheritsFrom to TObjectHelper, passing either this
 * instance or Self cast to __na21253d601aa31a4612b438b. The static constructor runs the DALoader
 * unit type's class constructor first.
 */
namespace Devart.Dac
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Borland.Vcl;
    using Borland.Delphi;


    [TUnitName("Devart.Dac.DALoader")]

    public partial class TDALoaderUtils 
    {
        [TMethodAttribute(0x00000004)]
        public static void SetDesignCreate(bhe Self,  TDALoader Obj, bool Value)
        {
            // Writes the field directly, so no property setter of TDALoader runs; GetDesignCreate
            // reads the same field back.
            Obj.FDesignCreate = Value;
        }

        [TMethodAttribute(0x00000004)]
        public static bool GetDesignCreate(bhe Self,  TDALoader Obj)
        {
            bool Result = default(bool);
            Result = Obj.FDesignCreate;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static TCustomDAConnection UsedConnection(bhe Self,  TDALoader Obj)
        {
            TCustomDAConnection Result = default(TCustomDAConnection);
            // Calls the loader's own UsedConnection and hands its result back unchanged.
            Result = Obj.UsedConnection();
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static TDATransaction GetTransaction(bhe Self,  TDALoader Obj)
        {
            TDATransaction Result = default(TDATransaction);
            // Reads through the Transaction property, whose getter may differ from the raw field
            // that GetFTransaction returns; use GetFTransaction when the field itself is needed.
            Result = Obj.Transaction;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static void SetTransaction(bhe Self,  TDALoader Obj, TDATransaction Value)
        {
            // Assigns through the property, so the setter of TDALoader.Transaction runs, unlike a
            // direct write to FTransaction.
            Obj.Transaction = Value;
        }

        [TMethodAttribute(0x00000004)]
        public static TDATransaction GetFTransaction(bhe Self,  TDALoader Obj)
        {
            TDATransaction Result = default(TDATransaction);
            Result = Obj.FTransaction;
            return Result;
        }

        [TMethodAttribute(0x00000004)]
        public static void SetAutoCommit(bhe Self,  TDALoader Obj, bool Value)
        {
            // Also assigns through the property, so the AutoCommit setter of the loader runs.
            Obj.AutoCommit = Value;
        }

        public void Free()
        {
            // Frees this helper instance through TObjectHelper, not a loader.
            TObjectHelper.Free(this);
        }

        // function ClassType: TClass;
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        // class function ClassName: string;
        [TMethodAttribute(0x00000004)]
        
        public static string ClassName(bhe Self)
        {
            // This and each class-level method below cast Self to __na21253d601aa31a4612b438b and
            // pass it, with their other arguments, to the TObjectHelper method of the same name.
            return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
        }

        // class function ClassNameIs(const Name: string): Boolean;
        [TMethodAttribute(0x00000004)]
        
        public static bool ClassNameIs(bhe Self,  [In] string Name)
        {
            return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
        }

        // class function ClassParent: TClass;
        [TMethodAttribute(0x00000004)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        
        public static __na21253d601aa31a4612b438b ClassParent(bhe Self)
        {
            return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
        }

        // class function ClassInfo: Pointer;
        [TMethodAttribute(0x00000004)]
        public static System.Type ClassInfo(bhe Self)
        {
            return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
        }

        // class function InheritsFrom(AClass: TClass): Boolean;
        [TMethodAttribute(0x00000004)]
        
        public static bool InheritsFrom(bhe Self,  __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
        }

        // class function MethodAddress(const AName: string): Pointer;
        [TMethodAttribute(0x00000004)]
        public static System.Reflection.MemberInfo MethodAddress(bhe Self,  [In] string AName)
        {
            return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
        }

        // class function MethodName(Address: Pointer): string;
        [TMethodAttribute(0x00000004)]
        
        public static string MethodName(bhe Self,  System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
        }

        // function FieldAddress(const AName: string): Pointer;
        
        public object FieldAddress([In] string AName)
        {
            // Instance-level counterpart of the forwarding methods above: passes this rather than
            // a cast Self.
            return TObjectHelper.FieldAddress(this, AName);
        }

        // procedure Dispatch(var Message);
        
        public void Dispatch(
            ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDALoaderUtils()
        {
            // Runs the DALoader unit type's class constructor before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DALoader).TypeHandle);
        }
    
    } /* TDALoaderUtils */
}
