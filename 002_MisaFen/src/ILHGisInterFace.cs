/*
 * Maps LHGroup, LHAdcd or LHGpsInfo objects to pmid strings, and a pmid back to an object.
 */
using System;

namespace MisaFen
{
    public interface ILHGisInterFace
    {
        string getPmid(LHGroup lhgroup);
        string getPmid(LHAdcd lhadcd);
        string getPmid(LHGpsInfo lhgpsinfo);
        Object getInstanceByPmid(string pmid);
    }
}
