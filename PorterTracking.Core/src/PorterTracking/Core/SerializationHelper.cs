/*
 * Converts objects to and from JSON with Newtonsoft.Json and to and from XML with XmlSerializer,
 * turns dataset table rows into typed lists, and deflate-compresses or decompresses byte data.
 * Instance lazily creates a shared object, and the public constructor allows further ones. JSON
 * and decompression failures are logged and give an empty or default result, while XML and
 * compression errors propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using Newtonsoft.Json;


using System.Xml;
using System.Xml.Linq;
using System.IO.Compression;



namespace PorterTracking.Core
{
    public class SerializationHelper
    {
        static SerializationHelper instance;

        public static SerializationHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SerializationHelper();
                }


                return instance;
            }
        }


        public SerializationHelper()
        {

        }

        /// <summary>
        /// Returns an empty string if serialization throws.
        /// </summary>
        public String SerializeObjectJson(object obj)
        {
            string outputString = string.Empty;
            try
            {
                outputString = JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex)
            {
                LoggingHelper.WriteToConsole(ex);

            }

            return outputString;
        }

        /// <summary>
        /// On failure returns default(T), which is null for reference types.
        /// </summary>
        public T DeserializeObjectJson<T>(String Jsonvalue)
        {
            T result = default(T);
            try
            {
                result = JsonConvert.DeserializeObject<T>(Jsonvalue);
                return result;
            }
            catch (Exception ex)
            {
                LoggingHelper.WriteToConsole(ex);

            }

            return result;
        }




        public T DeserializeXML<T>(string xml)
        {
            var xmlSerielizer = new XmlSerializer(typeof(T));
            // With DtdProcessing.Prohibit, input containing a DTD throws instead of being
            // processed.
            var reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
            return (T)xmlSerielizer.Deserialize(reader);

        }

        /// <summary>
        /// Returns the writer itself, so callers call ToString on it to get the XML text.
        /// </summary>
        public StringWriter SerializeXML(object value)
        {

            var xmlSerializer = new XmlSerializer(value.GetType());

            var writer = new StringWriter();
            xmlSerializer.Serialize(writer, value);
            return writer;

        }

        /// <summary>
        /// Each Table element under NewDataSet in every node becomes its own T, so two nodes with
        /// three rows each give six objects. T's XML root must accept an element named Table.
        /// </summary>
        internal List<T> DerializeDataSetObjects<T, TKey>(ArrayOfXElement result)
            where T : new()
        {
            List<T> listObjects = new List<T>();

            foreach (XElement elemnt in result.Nodes)
            {
                foreach (var item in elemnt.Descendants("NewDataSet").Descendants("Table").ToList())
                {
                    listObjects.Add(DeserializeXML<T>(item.ToString()));

                }
            }

            return listObjects;

        }

        /// <summary>
        /// Expects raw deflate data and decodes the text with StreamReader's default encoding
        /// detection. Any failure is logged and returns an empty string.
        /// </summary>
        public string DecompressByteArray_ToString(byte[] inputBytes)
        {

            string outputString = string.Empty;
            try
            {
                using (var inputStream = new MemoryStream(inputBytes))
                using (var deflateStream = new DeflateStream(inputStream, CompressionMode.Decompress))
                using (var reader = new StreamReader(deflateStream))
                {
                    outputString = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }




            return outputString;
        }

        public byte[] CompressString_ToByteArray(byte[] uncompressedFileData)
        {
            byte[] compressedBytes = new byte[0];

            using (var outputStream = new MemoryStream())
            {
                using (var compressor = new DeflateStream(outputStream, CompressionMode.Compress, false))
                {
                    compressor.Write(uncompressedFileData, 0, uncompressedFileData.Length);
                    compressor.Flush();
                }

                // Disposing the compressor first writes its final block, and ToArray still works
                // on the closed MemoryStream.
                compressedBytes = outputStream.ToArray();
            }
            return compressedBytes;
        }

    }
}
