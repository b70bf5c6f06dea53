/*
 * Contracts for XML output. IEvt gathers one event's names, values, measurements and pass-through
 * parameters. ISerialize writes an object in full or redacted form to an XmlWriter, with the file
 * set passed in so further files can be created through it. IErXmlFileSet creates those named XML
 * files and raw streams.
 */
using System;
using System.Xml;
using System.IO;
using System.IO.Compression;
using Zentevik.LanmeBex.DataSDK.Impl;

namespace Zentevik.LanmeBex.DataSDK.ErXml {
	internal interface IEvt {
		void Add(string name);
		void Add(IMeasurement mea);
		void Add(IBP3 bp3);
		void Add(string name, DateTime val);
		void Add<T>(ErXmlParamType p_type, T val);
		void Add<T>(string name, T val);
		void Add<T>(string name, T val, MeasurementUnit unit);
		void Add(SerializationPassThruEventParams ps);
	}

	internal interface ISerialize {
		bool Serialize(XmlWriter w, IErXmlFileSet fileset);
		bool SerializeRedacted(XmlWriter w, IErXmlFileSet fileset);
	}


	internal interface IErXmlFileSet {
		XmlWriter CreateXmlFile(string name);
		Stream CreateFile(string name);
		string FilesetName { get; }
		string IndexFilename { get; set; }
	}
}
