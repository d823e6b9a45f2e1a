using System;
using System.Threading;
using System.Threading.Tasks;

namespace GalroVik.FW.Classe
{
    public sealed class MyTimeoutTask<T> : MyTimeoutTaskBase, IDisposable
    {
        private Task<T> Task_Traitement;
        private Task<T> Task_Timeout;
        private Task<T> Task_TraitementEtTimeout;
        private Func<T> funcTraitement;
        private T _TimeOutValue;

        /// <summary>
        /// Creer une tache avec un cadeau si le délai est dépassé
        /// </summary>
        /// <param name="traitement">La fonction à appeler</param>
        /// <param name="timeout">Timeout en millisecondes</param>
        /// <param name="timeoutvalue">Cadeau si timeout</param>
        public MyTimeoutTask(Func<T> traitement, int timeout, T timeoutvalue)
            : base(timeout)
        {
            funcTraitement = traitement;
            _TimeOutValue = timeoutvalue;
        }

        /// <summary>
        /// Executer la tache
        /// </summary>
        /// <returns>Resultat de traitement demandé</returns>
        public T ExecuteTask()
        {
            Task_Traitement = new Task<T>(funcTraitement);
            Task_Timeout = new Task<T>(() => { Thread.Sleep(_Timeout); return _TimeOutValue; });

            Task_TraitementEtTimeout = Task.Factory.ContinueWhenAny(new Task<T>[] { Task_Timeout, Task_Traitement },
                c =>
                {
                    IsTimedOut = (Task_Timeout.Id == c.Id); //Flag si le time out la emporté
                    return c.GetAwaiter().GetResult(); // l'erreur du traitement, sans AggregateException imbriquee
                }
                );
            ExecuteLogic(Task_Traitement, Task_Timeout, Task_TraitementEtTimeout);
            return Task_TraitementEtTimeout.Result;
        }

        /// <summary>
        /// Libérer les ressources
        /// </summary>
        public void Dispose()
        {
            // Une tache encore en cours (le perdant de la course) ne peut pas etre liberee
            if (Task_Traitement != null && Task_Traitement.IsCompleted) Task_Traitement.Dispose();
            if (Task_Timeout != null && Task_Timeout.IsCompleted) Task_Timeout.Dispose();
            if (Task_TraitementEtTimeout != null && Task_TraitementEtTimeout.IsCompleted) Task_TraitementEtTimeout.Dispose();
        }
    }
}
