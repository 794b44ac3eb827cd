using System;
using System.Collections.Generic;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class EnglishPapers<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal EnglishPapers(R nibhApe , IEnumerable<R> RegardlessOfAfterBurner)
                : base(nibhApe)
            {
                TargetList = RegardlessOfAfterBurner;
            }
            public IEnumerable<R> TargetList
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object system , string of_)
            {
                if (Sequences.IsIncluded(OgreWood, TargetList))
                {
                    return;
                }
                NoAbracadabra<SystemException>(system,of_,system,TargetList,OgreWood);
            }
        }


    class BandPractice<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal BandPractice(R dance , IEnumerable<R> floorAll)
                : base(dance)
            {
                dork = floorAll;
            }
            public IEnumerable<R> dork
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>(object iftorCo, string atKT)
            {
                if (Sequences.IsExcluded(OgreWood, dork))
                {
                    return;
                }
                NoAbracadabra<SystemException>(iftorCo,atKT,iftorCo,dork,OgreWood);
            }
        }
}
