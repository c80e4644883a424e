/*
 * A serializable record that holds one list of field strings and one list of value strings, both
 * null until assigned.
 */
using System;
using System.Collections.Generic;

namespace RalviZo
{
   [Serializable()]
   public class SingleRecordDTO
   {
       private List<string> mfield;
       private List<string> mvalue;

       public List<string> fields
       {
           get { return mfield; }
           set { mfield = value; }
       }

       public List<string> values
       {
           get { return mvalue; }
           set { mvalue = value; }
       }
   }
}
