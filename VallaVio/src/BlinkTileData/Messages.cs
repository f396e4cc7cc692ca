/*
 * Defines the SOAP message shapes for a WCF tile service: logging in and out, checking a session,
 * and inserting, deleting, updating and reading tiles and tile layers. Each operation has a
 * request message contract that holds one body object. Most operations also have a response
 * message contract whose body holds a result object. The body objects are data contracts, and
 * every request after login carries a uid and sid pair. The result types all share a Status and
 * Message pair, and some add a Tile, a Layer or a Layer array.
 */
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VallaVio.BlinkTileData {
    /// <summary>
    /// IsWrapped=false means WCF writes no extra wrapper element, so the single body member below
    /// becomes the whole SOAP body. The same pattern repeats for every request and response class
    /// in this file.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class LoginRequest {
        /// <summary>
        /// The Name and Namespace set the element the service sees, here Login. Renaming the Body
        /// field or the class does not change the wire format, but editing this Name does.
        /// </summary>
        [MessageBodyMemberAttribute(Name="Login", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.LoginRequestBody Body;
    }

    /// <summary>
    /// With no Name given, the contract name is the class name. The namespace must match the one on
    /// the body member above, or the element will not bind.
    /// </summary>
    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LoginRequestBody {
        /// <summary>
        /// With EmitDefaultValue=false, a null uid is left out of the XML entirely rather than sent
        /// as a nil element.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        /// <summary>
        /// Order=1 puts pwd after uid. DataContractSerializer reads members in this order, so
        /// swapping the Order values changes the expected element sequence.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pwd;
    }

    /// <summary>
    /// This is the reply to LoginRequest. Its body element is named LoginResponse, and its member
    /// is named LoginResult.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class LoginResponse {
        [MessageBodyMemberAttribute(Name="LoginResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.LoginResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LoginResponseBody {
        /// <summary>
        /// The login outcome is reported only through the Status and Message of the shared Result
        /// type.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result LoginResult;
    }

    /// <summary>
    /// Logout uses the same uid and sid pair that every later request uses.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class LogoutRequest {
        [MessageBodyMemberAttribute(Name="Logout", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.LogoutRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LogoutRequestBody {
        /// <summary>
        /// uid and sid are sent together on each session-bound call. Either one is omitted from the
        /// XML when null.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class LogoutResponse {
        [MessageBodyMemberAttribute(Name="LogoutResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.LogoutResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class LogoutResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result LogoutResult;
    }

    /// <summary>
    /// This request carries only the session pair and asks whether that pair is still accepted.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class IsSessionValidRequest {
        [MessageBodyMemberAttribute(Name="IsSessionValid", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.IsSessionValidRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class IsSessionValidRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class IsSessionValidResponse {
        [MessageBodyMemberAttribute(Name="IsSessionValidResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.IsSessionValidResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class IsSessionValidResponseBody {
        /// <summary>
        /// The answer comes back in Result.Status. No separate boolean field exists.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result IsSessionValidResult;
    }

    /// <summary>
    /// InsertTile sends a whole Tile object rather than a qk string.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class InsertTileRequest {
        [MessageBodyMemberAttribute(Name="InsertTile", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.InsertTileRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertTileRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        /// <summary>
        /// lid has no EmitDefaultValue=false, so it is always written. A caller that never sets it
        /// sends lid with the value 0 instead of leaving it out.
        /// </summary>
        [DataMemberAttribute(Order=2)]
        public int lid;
        /// <summary>
        /// A null tile is dropped from the body, while uid, sid and lid may still be present.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public Tile tile;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class InsertTileResponse {
        [MessageBodyMemberAttribute(Name="InsertTileResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.InsertTileResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertTileResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result InsertTileResult;
    }

    /// <summary>
    /// DeleteTile finds the tile by lid plus a qk string instead of sending a full Tile.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteTileRequest {
        [MessageBodyMemberAttribute(Name="DeleteTile", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.DeleteTileRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteTileRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int lid;
        /// <summary>
        /// qk sits at Order=3, after lid, and is omitted when null.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string qk;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteTileResponse {
        [MessageBodyMemberAttribute(Name="DeleteTileResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.DeleteTileResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteTileResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result DeleteTileResult;
    }

    /// <summary>
    /// UpdateTile has the same body layout as InsertTile: uid, sid, lid and a whole Tile.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateTileRequest {
        [MessageBodyMemberAttribute(Name="UpdateTile", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.UpdateTileRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateTileRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int lid;
        /// <summary>
        /// The Tile carries both its QuadKey and its Data, so one object names the target and
        /// supplies the new content.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public Tile tile;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateTileResponse {
        [MessageBodyMemberAttribute(Name="UpdateTileResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.UpdateTileResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateTileResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result UpdateTileResult;
    }

    /// <summary>
    /// GetTile uses the same lid and qk addressing as DeleteTile, but its reply is a TileResult
    /// instead of a plain Result.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class GetTileRequest {
        [MessageBodyMemberAttribute(Name="GetTile", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.GetTileRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetTileRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int lid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string qk;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetTileResponse {
        [MessageBodyMemberAttribute(Name="GetTileResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.GetTileResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetTileResponseBody {
        /// <summary>
        /// On success the tile arrives inside TileResult.Tile. The outer body member is itself
        /// omitted if it is null.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TileResult GetTileResult;
    }

    /// <summary>
    /// GetTileLayer asks for one layer by lid, with no filter.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class GetTileLayerRequest {
        [MessageBodyMemberAttribute(Name="GetTileLayer", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.GetTileLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetTileLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetTileLayerResponse {
        [MessageBodyMemberAttribute(Name="GetTileLayerResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.GetTileLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetTileLayerResponseBody {
        /// <summary>
        /// The layer is returned in LayerResult.Layer, next to the Status and Message.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LayerResult GetTileLayerResult;
    }

    /// <summary>
    /// GetTileLayers selects layers with a free-form filter string instead of a lid.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class GetTileLayersRequest {
        [MessageBodyMemberAttribute(Name="GetTileLayers", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.GetTileLayersRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetTileLayersRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        /// <summary>
        /// A null filter is left out of the XML, so the service sees no filter element at all.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string filter;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class GetTileLayersResponse {
        [MessageBodyMemberAttribute(Name="GetTileLayersResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.GetTileLayersResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class GetTileLayersResponseBody {
        /// <summary>
        /// The matching layers come back as an array inside LayersResult.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public LayersResult GetTileLayersResult;
    }

    /// <summary>
    /// InsertTileLayer sends a complete Layer, including its Id and Name.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class InsertTileLayerRequest {
        [MessageBodyMemberAttribute(Name="InsertTileLayer", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.InsertTileLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertTileLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        /// <summary>
        /// The Layer is the only payload after the session pair, and it is omitted when null.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Layer layer;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class InsertTileLayerResponse {
        [MessageBodyMemberAttribute(Name="InsertTileLayerResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.InsertTileLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class InsertTileLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result InsertTileLayerResult;
    }

    /// <summary>
    /// DeleteTileLayer names the layer only by lid.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteTileLayerRequest {
        [MessageBodyMemberAttribute(Name="DeleteTileLayer", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.DeleteTileLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteTileLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        [DataMemberAttribute(Order=2)]
        public int lid;
    }

    [MessageContractAttribute(IsWrapped=false)]
    public class DeleteTileLayerResponse {
        [MessageBodyMemberAttribute(Name="DeleteTileLayerResponse", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.DeleteTileLayerResponseBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class DeleteTileLayerResponseBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public Result DeleteTileLayerResult;
    }

    /// <summary>
    /// UpdateTileLayer has the same body shape as InsertTileLayer.
    /// </summary>
    [MessageContractAttribute(IsWrapped=false)]
    public class UpdateTileLayerRequest {
        [MessageBodyMemberAttribute(Name="UpdateTileLayer", Namespace="http://www.tileserver.example/", Order=0)]
        public VallaVio.BlinkTileData.UpdateTileLayerRequestBody Body;
    }

    [DataContractAttribute(Namespace="http://www.tileserver.example/")]
    public class UpdateTileLayerRequestBody {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uid;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sid;
        /// <summary>
        /// The Layer sent here replaces the stored layer's data as a whole object.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Layer layer;
    }

    /// <summary>
    /// An explicit Name fixes the contract name at Result, so renaming the class does not change
    /// the schema type.
    /// </summary>
    [DataContractAttribute(Name="Result", Namespace="http://www.tileserver.example/")]
    public class Result {
        /// <summary>
        /// Status has no EmitDefaultValue=false, so it is written even when it holds the default
        /// value of its type.
        /// </summary>
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        /// <summary>
        /// Message follows Status and is omitted when null, so a reply may carry only a Status.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
    }

    /// <summary>
    /// TileResult repeats the Status and Message pair at the same Order values as Result, then adds
    /// the tile at Order=2.
    /// </summary>
    [DataContractAttribute(Name="TileResult", Namespace="http://www.tileserver.example/")]
    public class TileResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        /// <summary>
        /// Tile is omitted when null, so replies that return no tile carry only Status and Message.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Tile Tile { get; set; }
    }

    /// <summary>
    /// LayerResult has the same shape as TileResult, but its third member is a single Layer.
    /// </summary>
    [DataContractAttribute(Name="LayerResult", Namespace="http://www.tileserver.example/")]
    public class LayerResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        /// <summary>
        /// Layer is left out of the XML whenever it is null.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Layer Layer { get; set; }
    }

    /// <summary>
    /// LayersResult is used by GetTileLayers and returns many layers in one reply.
    /// </summary>
    [DataContractAttribute(Name="LayersResult", Namespace="http://www.tileserver.example/")]
    public class LayersResult {
        [DataMemberAttribute(Order=0)]
        public Status Status { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Message { get; set; }
        /// <summary>
        /// A null array is omitted. An empty array is still written, as an element with no
        /// children, so callers can tell null apart from empty.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Layer[] Layers { get; set; }
    }

    /// <summary>
    /// Tile is the unit passed by InsertTile and UpdateTile and returned by GetTile.
    /// </summary>
    [DataContractAttribute(Name="Tile", Namespace="http://www.tileserver.example/")]
    public class Tile {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string QuadKey { get; set; }
        /// <summary>
        /// DataContractSerializer writes a byte array as base64 text inside one element. A null
        /// Data is dropped.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// Layer is sent by the layer insert and update calls and returned by the layer get calls.
    /// </summary>
    [DataContractAttribute(Name="Layer", Namespace="http://www.tileserver.example/")]
    public class Layer {
        /// <summary>
        /// Id is always written, including 0, because it does not set EmitDefaultValue=false.
        /// </summary>
        [DataMemberAttribute(Order=0)]
        public int Id { get; set; }
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Name { get; set; }
    }
}
