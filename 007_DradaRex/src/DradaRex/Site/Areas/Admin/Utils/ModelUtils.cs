using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using DradaRex.Site.Areas.Admin.Model;
using DradaRex.Utils;

namespace DradaRex.Site.Areas.Admin.Utils
{
    internal static class ModelUtils
    {
        internal static bool HasNoData_<TData>(this IQueryable<TData> data) where TData : Entity
        {
            return data.Any() == false;
        }

        internal static bool HasData<TData>(this IQueryable<TData> data) where TData : Entity
        {
            return data.Select(item => item.Id).Any();
        }

        internal static bool HasData<TData>(this IQueryable<TData> data, Expression<Func<TData, bool>> filter) where TData : Entity
        {
            return data.Where(filter).HasData();
        }

        internal static bool HasNoData<TData>(this IQueryable<TData> data) where TData : Entity
        {
            return data.HasData() == false;
        }

        internal static bool HasNoData<TData>(this IQueryable<TData> data, Expression<Func<TData, bool>> filter) where TData : Entity
        {
            return data.HasData(filter) == false;
        }
    }
}
