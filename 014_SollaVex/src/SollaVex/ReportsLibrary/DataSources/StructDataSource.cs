using SollaVex.Business.Data;
using SollaVex.Business.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.ReportsLibrary.DataSources
{
    public class StructDataSource
    {
        private readonly prot_struct _protStruct;
        public StructDataSource(prot_struct protStruct)
        {
            this._protStruct = protStruct;
        }

        public List<m_values> GetData() => _protStruct?.m_values?.ToList();

        public List<prot_struct> GetRootData()
        {
            var selectedDocs = new List<prot_struct>();
            if (_protStruct != null)
            {
                if (_protStruct.type == (Int32)ProtStruct.Types.Company)
                {
                    selectedDocs.Add(_protStruct);
                }
            }

            return selectedDocs;
        }
        public List<prot_struct> GetDocData()
        {
            var selectedDocs = new List<prot_struct>();
            if (_protStruct != null)
            {
                if (_protStruct.type == (Int32)ProtStruct.Types.Document)
                {
                    selectedDocs.Add(_protStruct);
                }
            }

            return selectedDocs;
        }
    }
}
