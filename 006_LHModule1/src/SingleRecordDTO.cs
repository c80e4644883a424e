/*
 * Serializable holder of two string lists, named fields and values, with no behavior.
 */
using System;
using System.Collections.Generic;

namespace LHModule1
{
    [Serializable]
    public class SingleRecordDTO
    {
        public List<String> fields { get; set; }  //字段
        public List<String> values { get; set; }  //值

       
    }
}
