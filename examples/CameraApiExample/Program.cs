/*
 * One DeviceManager serves all discovery: Update runs first, then the camera count and each
 * camera's info and network adapter are read and printed. The IP of camera 0 is looked up into a
 * Handle, which Camera.Connect uses, and CameraInterface wraps the connected camera for feature
 * reads and writes. GetImage is called between Start and Stop. At the end every object is disposed
 * in the reverse order of its creation.
 */
using System;
using melvomex.CameraAPI.CLR;
using melvomex.CameraAPI.CLR.GenICam;

namespace CameraApiExample
{
	/// <summary>
	/// Lists the cameras of the (simulated) network, then connects to the first: walks its feature
	/// tree, sets Width, grabs one image and disconnects.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			DeviceManager deviceManager = new DeviceManager();
			uint number;
			string firstIP = null;
			deviceManager.Update();
			deviceManager.GetNumberOfCameras(out number);
			Console.WriteLine("{0} camera(s)", number);
			for (uint index = 0; index < number; index++)
			{
				GEVCameraInfo info = new GEVCameraInfo();
				NetworkAdapterInfo adapter = new NetworkAdapterInfo();
				deviceManager.GetCameraInfo(index, info, adapter);
				// Only the first camera's address is kept, because ?? leaves firstIP alone once it
				// is set; the parts of current_IP are joined with dots, so {192, 168, 0, 10}
				// becomes 192.168.0.10.
				firstIP = firstIP ?? string.Join(".", info.current_IP);
				// Only the adapter's subnet at position 0 is printed.
				Subnet subnet = adapter.GetSubnet(0);
				// A reserved_3 of 0xFF prints TTA; any other value prints GEV.
				Console.WriteLine("{0}: {1} {2} {3} mask {4} gateway {5} firmware {6} {7} via {8} {9}/{10}", index, info.model_name, info.serial_number, string.Join(".", info.current_IP), string.Join(".", info.current_subnet_mask), string.Join(".", info.default_gateway), info.device_version, info.reserved_3 == 0xFF ? "TTA" : "GEV", adapter.GetAdapterName(), string.Join(".", subnet.address), string.Join(".", subnet.mask));
				// Both info objects are disposed inside the loop, one pair for each camera.
				info.Dispose();
				adapter.Dispose();
			}
			// With no cameras there is nothing to connect to, so the rest of Main is skipped.
			if (number == 0)
			{
				return;
			}

			CameraInfo first = new CameraInfo();
			// Index 0 is the same camera whose IP was kept in firstIP.
			deviceManager.GetCameraInfo(0, first);
			Handle handle = new Handle();
			Camera camera = new Camera();
			// The handle lookup is evaluated before Connect and fills the handle that Connect
			// uses; each call's result is shown through GetDescription.
			Console.WriteLine("Connect {0}: {1}", first.GetDisplayName(), deviceManager.GetCameraHandleByIPAddress(firstIP, handle).GetDescription() + ", " + camera.Connect(handle).GetDescription());
			CameraInterface features = new CameraInterface(camera);
			// The walk starts at the root's first child, with no indent.
			Walk(features, features.GetFirstChildFeature(), 0);

			IInteger width = features.GetFeature<IInteger>("Width");
			width.SetValue(640);
			Console.WriteLine("Width set to 640, reads {0}", width.GetValue());

			Image image = new Image();
			camera.Start();
			// The returned Error is printed along with the width the image reports.
			Error error = camera.GetImage(image, 1000);
			Console.WriteLine("GetImage: {0}, width {1}", error.GetDescription(), image.GetWidth());
			camera.Stop();
			Console.WriteLine("Disconnect: {0}", camera.Disconnect().GetDescription());
			image.Dispose();
			features.Dispose();
			camera.Dispose();
			handle.Dispose();
			first.Dispose();
			deviceManager.Dispose();
		}

		/// <summary>
		/// Prints each feature under handle with its type and value, categories indented.
		/// </summary>
		private static void Walk(CameraInterface features, IntPtr handle, int depth)
		{
			// Siblings are visited in order until the handle is IntPtr.Zero. A category recurses
			// one level deeper, and each level indents two more spaces, so depth 2 gives four.
			for (; handle != IntPtr.Zero; handle = features.GetNextSiblingFeature(handle))
			{
				string name = features.GetFeatureName(handle);
				string type = features.GetFeatureType(handle);
				// Types not matched below, such as Category, print an empty value.
				string value = "";
				try
				{
					switch (type)
					{
					case "Integer":
						value = features.GetFeature<IInteger>(name).GetValue().ToString();
						break;
					case "Float":
						value = features.GetFeature<IFloat>(name).GetValue().ToString();
						break;
					case "String":
						value = features.GetFeature<IString>(name).GetValue();
						break;
					case "Boolean":
						value = features.GetFeature<IBoolean>(name).GetValue().ToString();
						break;
					case "Enumeration":
						value = features.GetFeature<IEnumeration>(name).GetSymbolicValue();
						break;
					}
				}
				catch (MelvomexException e)
				{
					// A failing read is printed in parentheses instead of stopping the walk.
					value = "(" + e.What() + ")";
				}
				Console.WriteLine("{0}{1} [{2}] {3}", new string(' ', depth * 2), name, type, value);
				if (type == "Category")
				{
					Walk(features, features.GetFirstChildFeature(handle), depth + 1);
				}
			}
		}
	}
}
