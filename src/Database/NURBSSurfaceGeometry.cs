using Dorriria.Math;

namespace Dorriria.Database
{
    /// <summary>
    /// A nurb surface in the database, read by entity ID.
    /// </summary>
    public sealed class NURBSSurfaceGeometry : SurfaceGeometry
    {
        /// <summary>
        /// Loads the surface with the given entity ID. SearchManager and Typecaster create it.
        /// </summary>
        /// <param name="ID">The requested Entity ID.</param>
        internal NURBSSurfaceGeometry(int ID) : base(ID)
        {
        }

        /// <summary>
        /// Fills the surface values from the surface entity.
        /// </summary>
        internal override unsafe void LoadData(ent* Ent)
        {
            surf_data* s = &Ent->u.surf;
            SurfaceDensity = s->density;
            SurfaceShaded = s->shaded;
            IsUClosed = s->u_closed;
            IsVClosed = s->v_closed;
            IsNormalReversed = s->normal_reversed;
            IsMovingAlongV = s->along_v;
            IsMovingLowToHighInU = s->low_to_high_u;
            IsMovingLowToHighInV = s->low_to_high_v;
            IsReady = s->ready;
            IsBad = s->bad;
            IsBadLowU = s->bad_low_u;
            IsBadHighU = s->bad_high_u;
            IsBadLowV = s->bad_low_v;
            IsBadHighV = s->bad_high_v;
            MinU = s->min_u;
            MaxU = s->max_u;
            MinV = s->min_v;
            MaxV = s->max_v;
            MinX = s->min_pt.p[0];
            MinY = s->min_pt.p[1];
            MinZ = s->min_pt.p[2];
            MaxX = s->max_pt.p[0];
            MaxY = s->max_pt.p[1];
            MaxZ = s->max_pt.p[2];
            Radius = s->radius;
            MaxCurvatureU = s->max_curv_u;
            MaxCurvatureV = s->max_curv_v;
            MaxCurvatureHigh = s->max_curv_high;
            MaxCurvatureLow = s->max_curv_low;
            CheckSurfaceInfo = s->check_info;
            Center = new Point3D(&s->center);
        }
    }
}
