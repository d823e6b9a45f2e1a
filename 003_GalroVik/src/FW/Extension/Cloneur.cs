using System;
using GalroVik.FW.Interface;

namespace GalroVik.FW.Extension
{
    public static class Cloneur
    {
        /// <summary>
        /// cloner de objet
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="original"></param>
        /// <returns></returns>
        public static T Cloner<T>(this T original) where T : ICopyable
        {
            T copyobject = (T)Activator.CreateInstance(original.GetType());
            copyobject.Copy(original);
            return copyobject;
        }
    }
}
