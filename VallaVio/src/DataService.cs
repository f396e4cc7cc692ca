using System;
using System.Linq;

namespace VallaVio
{
    /// <summary>
    ///  The DataService object encapsulates calls to the MiraVia web services
    ///     for accessing a layer/model storage layer.
    /// </summary>
    public class DataService
    {
        /// <summary>
        /// One proxy instance serves every call made through this object; only its Url changes when
        /// the target service changes.
        /// </summary>
        private Data2.DataService _client = new Data2.DataService();
        /// <summary>
        /// Field initializers run before the constructor body, so this default URL is set even when
        /// the other constructor replaces it.
        /// </summary>
        private string _urlService = Settings.GetServiceRootURL() + "DataService.asmx";

        /// <summary>
        /// Creates a new DataService object to connect with the default MiraVia
        ///     web services as specified in the application settings.
        /// </summary>
        public DataService()
        {
            // Points the proxy at the default URL built from the application settings root.
            CreateSoapClient();
        }

        /// <summary>
        /// Creates a new DataService object to connect with the given MiraVia
        ///     web services.
        /// </summary>
        /// <param name="urlService">The URL of the DataService.asmx service to be used</param>
        public DataService(string urlService)
        {
            // Replaces the settings-based default before the proxy is configured, so the proxy
            // never targets the default here.
            _urlService = urlService;
            CreateSoapClient();
        }

        /// <summary>
        /// Creates the new client connection
        /// </summary>
        private void CreateSoapClient()
        {
            // Repoints the existing proxy rather than building a new one, so state held by the
            // proxy instance carries over.
            _client.Url = _urlService;
        }

        /// <summary>
        /// Gets and sets the target URL of the web service
        /// </summary>
        public string ServiceURL
        {
            get 
            { 
                return _urlService; 
            }
            set 
            {
                // Assigning the same URL again does nothing, so the proxy is not touched for a
                // repeated value.
                if (_urlService == value)
                    return;
                _urlService = value;
                // The proxy keeps its own copy of the address, so it must be updated whenever the
                // stored URL changes.
                CreateSoapClient();
            }
        }

        /// <summary>
        /// Gets a list of all attributes for a given layer
        /// </summary>
        /// <param name="sid">The session id of the request</param>
        /// <param name="lid">The layer id of the request</param>
        /// <returns>A GetAttributesResponse object, with a .Results
        ///     property giving an array of Attribute objects if sucessful.
        /// </returns>
        public Data2.GetAttributesResult GetLayerAttributes(string sid, string lid)
        {
            // Results come back as returned by the proxy; errors surface from the proxy call to
            // the caller unchanged.
            return _client.GetLayerAttributes(sid, lid);
        }

        /// <summary>
        /// Gets a layer definition from the model
        /// </summary>
        /// <param name="sid">The session id of the request</param>
        /// <param name="lid">The layer id of the request</param>
        /// <returns>A GetLayerResponse.  A non-null result should
        ///     contain a set of Layer metadata.</returns>
        public Data2.GetLayerResult GetLayer(string sid, string lid)
        {
            return _client.GetLayer(sid, lid);
        }

        /// <summary>
        /// Gets the list of layers defined by the model
        /// </summary>
        /// <param name="sid">The session id of the request</param>
        /// <returns>A GetLayersResponse.  If successful, its 
        ///     .Results property gives an array of Layer metadata.
        /// </returns>
        public Data2.GetLayerResult GetLayers(string sid)
        {
            // Uses the same result type as GetLayer, with no layer id, so one call covers every
            // layer in the model.
            return _client.GetLayers(sid);
        }

        /// <summary>
        /// Returns a list of IDs for all features in the given layer
        /// </summary>
        /// <param name="sid">The session ID for the query</param>
        /// <param name="lid">The layer to operate on</param>
        /// <param name="query">The query to execute, or an empty string to return all features</param>
        /// <param name="startID">A feature id to start from, or zero for the default start point</param>
        /// <param name="maxResults">The largest number of results to be returned</param>
        public Data2.QueryLayerResult QueryLayer(string sid, string lid, string query, int startId, int maxResults)
        {
            // The implementation parameter is startId while the documentation names startID;
            // arguments pass through in the same order as received.
            return _client.QueryLayer(sid, lid, query, startId, maxResults);
        }

        /// <summary>
        /// Gets a set of features from the given layer
        /// </summary>
        /// <param name="sid">The session ID for the query</param>
        /// <param name="lid">The layer to operate on</param>
        /// <param name="fid_list">A list of feature ids to retrieve</param>
        public Data2.ReadLayerResult ReadLayer(string sid, string lid, int[] fid_list)
        {
            // The feature ids are sent as given, so their order and any duplicates are left for
            // the service to handle.
            return _client.ReadLayer(sid, lid, fid_list);
        }

        /// <summary>
        /// Returns any features from the given layer matching the given
        ///     SQL query
        /// </summary>
        /// <param name="sid">The session ID for the query</param>
        /// <param name="lid">The layer to operate on</param>
        /// <param name="query">The query string to use to select features</param>
        /// <param name="startID">The first feature id to start from or
        ///     zero to start from the first</param>
        /// <param name="maxResults">The max number of results to be returned,
        ///     or zero for the default</param>
        /// <returns>A list of features matching the query</returns>
        public Data2.ReadLayerResult ReadQueryLayer(string sid, string lid, string query, int startId, int maxResults)
        {
            // Same arguments as QueryLayer, but the result holds the full features rather than
            // only their ids.
            return _client.ReadQueryLayer(sid, lid, query, startId, maxResults);
        }

        /// <summary>
        /// Deletes a set of features from a given layer
        /// </summary>
        /// <param name="sid">The session id</param>
        /// <param name="lid">The layer id</param>
        /// <param name="fid_list">A set of feature id numbers</param>
        public Data2.OperationResult DeleteFeatures(string sid, string lid, int[] fid_list)
        {
            // Deletion is done by the service in one request for the whole id list.
            return _client.DeleteFeatures(sid, lid, fid_list);
        }

        /// <summary>
        /// Updates a set of features in the given layer
        /// </summary>
        /// <param name="sid">The session id</param>
        /// <param name="lid">The layer id</param>
        /// <param name="feature_list">A list of features to update.  Each
        ///     feature must have a fid field populated in a valid range for
        ///     the layer, and have valid matching attribute fields</param>
        public Data2.OperationResult UpdateFeatures(string sid, string lid, Data2.Feature[] feature_list)
        {
            // Each feature identifies its own target record, so the list order does not choose
            // which records change.
            return _client.UpdateFeatures(sid, lid, feature_list);
        }

        /// <summary>
        /// Appends a set of features to the given layer
        /// </summary>
        /// <param name="sid">The session id</param>
        /// <param name="lid">The layer id</param>
        /// <param name="feature_list">A list of features to update.  Each
        ///     feature must have matching attribute fields.</param>
        public Data2.OperationResult AppendFeatures(string sid, string lid, Data2.Feature[] feature_list)
        {
            // New features go to the end of the layer; they are sent in the order given.
            return _client.AppendFeatures(sid, lid, feature_list);
        }

        /// <summary>
        /// Gets a tile from a raster layer
        /// </summary>
        /// <param name="sid">The session id</param>
        /// <param name="lid">The layer id</param>
        /// <param name="quadkey">The quadkey of the tile to get</param>
        public Data2.ReadLayerResult ReadTile(string sid, string lid, string quadkey)
        {
            // Raster tiles are returned in the same result type used for feature reads.
            return _client.ReadTile(sid, lid, quadkey);
        }
    }
}
