using System;

using System.Runtime.Serialization;

namespace GalroVik.FW.MyEditeur.MyEnum
{ 
    /// <summary>
    /// Produits possible
    /// </summary>
    [DataContract(Name = "Product")]
    public enum EnumProduit
    {
        /// <summary>
        /// CALVETO Data
        /// </summary>
        [EnumMember]
        Data,
        /// <summary>
        /// CALVETO Data RUN
        /// </summary>
        [EnumMember]
        Datarun,
        /// <summary>
        /// CALVETO DATA RUN textile executable (exe)
        /// </summary>
        [EnumMember]
        Datarunwin,
        /// <summary>
        /// DOTS
        /// </summary>
        [EnumMember]
        Builder,
        /// <summary>
        /// VIS Explorer
        /// </summary>
        [EnumMember]
        Viewer,
        /// <summary>
        /// CALVETO Messenger
        /// </summary>
        [EnumMember]
        Messenger,
        /// <summary>
        /// APP Messenger Run
        /// </summary>
        [EnumMember]
        Messengerrun,
        /// <summary>
        /// APP Messenger Run
        /// </summary>
        [EnumMember]
        Messengerrunwin,
        /// <summary>
        /// Server
        /// </summary>
        [EnumMember]
        Server,
        /// <summary>
        /// Console
        /// </summary>
        [EnumMember]
        Console,
        /// <summary>
        /// Page
        /// </summary>
        [EnumMember]
        Page,
        /// <summary>
        /// Center ou librairie
        /// </summary>
        [EnumMember]
        Center
    }
}
