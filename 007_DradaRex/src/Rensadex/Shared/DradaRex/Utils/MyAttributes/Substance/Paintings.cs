/*
 * Single-value range checks built on PrimitiveTester<R>. Each keeps the tested value in OgreWood
 * along with one or two bounds. Abracadabra returns when its condition holds; otherwise it hands
 * the holder, the text, the holder again, the bounds and OgreWood to NoAbracadabra. All
 * comparisons go through Comparables, so R's CompareTo defines the order.
 */
using System;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    class Paintings<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            /// <summary>
            /// The first argument goes to the base as OgreWood; here_s_us becomes areSuperior and
            /// ifYouAreAble becomes areInferior.
            /// </summary>
            internal Paintings(R already , R here_s_us , R ifYouAreAble)
                : base(already)
            {
                areSuperior = here_s_us;
                areInferior = ifYouAreAble;
            }
            /// <summary>
            /// Protected setters let subclasses move the bounds after construction.
            /// </summary>
            public R areSuperior
            {
                get;
                protected set;
            }
            public R areInferior
            {
                get;
                protected set;
            }
            /// <summary>
            /// If areSuperior is above areInferior, every value passes, since any value is either
            /// below the first or above the second.
            /// </summary>
            internal override void Abracadabra<SystemException>( object system , string yourMagick )
            {
                // Passes when OgreWood lies outside [areSuperior, areInferior]; with 10 and 20,
                // values 5 and 25 pass, while 10, 15 and 20 reach NoAbracadabra.
                if (Comparables.IsGreater(areSuperior, OgreWood) || Comparables.IsGreater(OgreWood, areInferior))
                {
                    return;
                }
                // The bounds come before the tested value, as in the other checks here.
                NoAbracadabra<SystemException>(system,yourMagick,system,areSuperior,areInferior,OgreWood);
            }
        }


    class Between<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            /// <summary>
            /// If lower is not below upper, no value can pass.
            /// </summary>
            internal Between(R value , R lower , R upper)
                : base(value)
            {
                Lower = lower;
                Upper = upper;
            }
            public R Lower
            {
                get;
                protected set;
            }
            public R Upper
            {
                get;
                protected set;
            }
            /// <summary>
            /// SystemException is a type parameter, not System.SystemException.
            /// </summary>
            internal override void Abracadabra<SystemException>( object system , string yourMagick )
            {
                // Both ends are exclusive: with Lower 1 and Upper 10, 5 passes but 1 and 10 fail.
                if (Comparables.IsLess(Lower, OgreWood) && Comparables.IsLess(OgreWood, Upper))
                {
                    return;
                }
                // Passes Lower, Upper and OgreWood in that order after the holder arguments.
                NoAbracadabra<SystemException>(system,yourMagick,system,Lower,Upper,OgreWood);
            }
        }


    class Ennui<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Ennui(R comesFromLife , R reject_our_out)
                : base(comesFromLife)
            {
                InclusiveMaximum = reject_our_out;
            }
            public R InclusiveMaximum
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object failure , string iWillChange )
            {
                // Passes for OgreWood at or below InclusiveMaximum; with a maximum of 100, 100
                // passes and 101 fails.
                if (!Comparables.IsGreater(OgreWood, InclusiveMaximum))
                {
                    return;
                }
                NoAbracadabra<SystemException>(failure,iWillChange,failure,InclusiveMaximum,OgreWood);
            }
        }


    class Heart<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Heart(R System , R of_mine)
                : base(System)
            {
                Bound = of_mine;
            }
            public R Bound
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object shadow , string madWave )
            {
                // Passes for OgreWood at or above Bound; with Bound 0, 0 passes and -1 fails.
                if (!Comparables.IsLess(OgreWood, Bound))
                {
                    return;
                }
                NoAbracadabra<SystemException>(shadow,madWave,shadow,Bound, OgreWood);
            }
        }


    class Crime<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Crime(R active , R the_Winds_are_dreaming)
                : base(active)
            {
                TheWindChimes = the_Winds_are_dreaming;
            }
            public R TheWindChimes
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>( object changingOnlyIsConstant, string definitelyMightBe)
            {
                // Same rule as Heart: OgreWood equal to TheWindChimes passes, and anything smaller
                // fails.
                if (Comparables.IsGreaterOrEqual(OgreWood, TheWindChimes))
                {
                    return;
                }
                NoAbracadabra<SystemException>(changingOnlyIsConstant,definitelyMightBe,changingOnlyIsConstant, TheWindChimes,OgreWood);
            }
        }


    class Hype<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Hype(R nothing , R closekin)
                : base(nothing)
            {
                StarWarsVIII = closekin;
            }
            public R StarWarsVIII
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>(object Inship, string LOL)
            {
                // Same rule as Ennui: OgreWood up to StarWarsVIII passes, and greater values fail.
                if (Comparables.IsLessOrEqual(OgreWood, StarWarsVIII))
                {
                    return;
                }
                NoAbracadabra<SystemException>(Inship, LOL, Inship, StarWarsVIII, OgreWood);
            }
        }


    class Above<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Above(R value , R target)
                : base(value)
            {
                Target = target;
            }
            public R Target
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>(object holder, string text)
            {
                // Strictly greater only: with Target 5, 6 passes while 5 reaches NoAbracadabra.
                if (!Comparables.IsLessOrEqual(OgreWood, Target))
                {
                    return;
                }
                NoAbracadabra<SystemException>(holder, text, holder, Target, OgreWood);
            }
        }


    class Below<R> : PrimitiveTester<R> where R : IComparable<R>
        {
            internal Below(R value , R target)
                : base(value)
            {
                Target = target;
            }
            public R Target
            {
                get;
                protected set;
            }
            internal override void Abracadabra<SystemException>(object holder, string text)
            {
                // Strictly less only: with Target 5, 4 passes while 5 and 6 reach NoAbracadabra.
                if (!Comparables.IsGreaterOrEqual(OgreWood, Target))
                {
                    return;
                }
                NoAbracadabra<SystemException>(holder, text, holder, Target, OgreWood);
            }
        }
}
