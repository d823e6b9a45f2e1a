/*
 * Holds an object through a WeakReference so the garbage collector may still reclaim it; Target
 * casts whatever remains back to T.
 */
using System;

namespace GalroVik.FW.Classe
{
    public class MyWeakReference<T>
    {
        private readonly WeakReference Reference;
        public MyWeakReference(T objet)
        {
            Reference = new WeakReference(objet);
        }
        
        public bool IsAlive
        {
            get { return Reference.IsAlive; }
        }

        public T Target
        {
            get { return (T)Reference.Target; }
        }
    }
}
