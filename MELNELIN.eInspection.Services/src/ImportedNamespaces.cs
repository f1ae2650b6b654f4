// Namespaces the service classes import (eEquipmentSearchService, ePictureService, eSignatureService,
// eDocumentService) but use nothing from: declared empty so those using directives resolve.
namespace MELNELIN.eInspection.DAL { }
namespace MELNELIN.eInspection.Service { }
namespace MELNELIN.Application.Contract { }
namespace MELNELIN.eInspection.Entities.ServiceModel { }
namespace MELNELIN.eInspection.Entities.Generic { }
namespace MELNELIN.eInspection.Business { }
