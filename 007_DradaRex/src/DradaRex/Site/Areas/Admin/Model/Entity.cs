/*
 * Abstract base that gives IEntity implementations an integer Id property.
 */
namespace DradaRex.Site.Areas.Admin.Model
{
    internal abstract class Entity : IEntity
    {
        public int Id { get; set; }
    }
}
