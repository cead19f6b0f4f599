using SollaVex.Language;

namespace SollaVex.Business.ApplicationSettings;
