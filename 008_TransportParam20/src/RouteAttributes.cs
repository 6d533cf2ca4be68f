/*
 * Declares the RouteType attribute that route classes are matched by, an MF attribute for classes
 * and properties holding one IsMF flag, and a comparer that orders route objects by Name.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TransportParam_2_0
{
    // аттрибут, обозначающий тип маршрута
    [AttributeUsage(AttributeTargets.Class)]
    public class RouteType : Attribute
    {
        /// <summary>
        /// RegistryManager reads this field by reflection under the name routeType. It stays -1
        /// with the parameterless constructor.
        /// </summary>
        public int routeType = -1;
        public RouteType(int rt)
        {
            routeType = rt;
        }
        public RouteType() { }
    }

    // аттрибут-маркер для маршрута MFile
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class MF : Attribute
    {
        bool isMF;

        public bool IsMF
        {
            get { return isMF; }
            set { isMF = value; }
        }
    }


    // компаратор для сортировки маршрутов по алфавиту
    public class RouteComparer : IComparer<Object>
    {
        public int Compare(object a, object b)
        {
                // Both objects need a Name property, and the strings are compared with
                // culture-sensitive CompareTo.
                return a.GetType().GetProperty("Name").GetValue(a, null).ToString().CompareTo(b.GetType().GetProperty("Name").GetValue(b, null).ToString());
        }
    
    }
}
